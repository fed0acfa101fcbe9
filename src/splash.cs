/*
 * Plays a numbered image sequence from Resources on this object's material, then fades and loads
 * the menu scene. A frame name is folderName/imageSequenceName plus a five-digit index. Update
 * starts a Play coroutine every frame, and Play steps the counter by one, up to the last frame,
 * and loads that texture. When the counter reaches 100 or the last frame, StartGame asks the
 * Fading component to fade and then loads the menu.
 */
using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour
{
    Texture texture;
    Material goMaterial;
    int frameCounter;
    bool fading;
    public string folderName;
    public string imageSequenceName;
    public int numberOfFrames;

    string baseName;

    private Renderer rend;

    void Awake()
    {
        rend = GetComponent<Renderer>();
        goMaterial = rend.material;
        baseName = folderName + "/" + imageSequenceName;
    }

    // Use this for initialization
    void Start()
    {
        // Loads frame zero so the first Update has a texture to assign.
        texture = (Texture)Resources.Load(baseName + "00000", typeof(Texture));
    }

    // Update is called once per frame
    void Update()
    {
        // Started by name, so StopCoroutine("Play") inside Play can stop coroutines started this
        // way.
        StartCoroutine("Play", 0);
        goMaterial.mainTexture = texture;

        // Fades once at frame 100, or at the last frame when there are fewer, since the counter
        // stops at numberOfFrames - 1.
        if(frameCounter == Mathf.Min(100, numberOfFrames - 1) && !fading)
        {
            // Set before starting the coroutine, so later frames at the same counter value do not
            // start a second fade.
            fading = true;
            StartCoroutine(StartGame());
        }        

        Debug.Log(frameCounter);
    }

    IEnumerator StartGame()
    {
        float fadeTime = GameObject.Find("_GM").GetComponent<Fading>().BeginFade(1);        
        yield return new WaitForSeconds(fadeTime);
        Application.LoadLevel(StaticManager.menuScene);
    }

    IEnumerator PlayLoop(float delay)
    {
        yield return new WaitForSeconds(delay);

        // Wraps to 0 after the last frame; for example, with 50 frames, index 49 is followed by 0.
        frameCounter = (frameCounter + 1) % numberOfFrames;
        // D5 pads the index to five digits, for example 12 becomes 00012, to match the resource
        // names.
        texture = (Texture)Resources.Load(baseName + frameCounter.ToString("D5"), typeof(Texture));
        StopCoroutine("PlayLoop");
    }

    IEnumerator Play(float delay)
    {
        yield return new WaitForSeconds(delay);

        if (frameCounter < numberOfFrames - 1)
        {
            frameCounter++;
            texture = (Texture)Resources.Load(baseName + frameCounter.ToString("D5"), typeof(Texture));
        }
        StopCoroutine("Play");
    }
}
