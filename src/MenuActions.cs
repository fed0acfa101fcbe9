/*
 * Runs the main menu. Each button handler plays sounds and either starts the game or slides the
 * eye, menu and scroll away to reveal one content panel. Start records each object's resting
 * position A and an offset position B. Update eases every object toward its current target each
 * frame, so handlers only change targets. The chosen panel follows the scroll, and the music
 * volume tracks the shared volume.
 */
using UnityEngine;
using System.Collections;

public class MenuActions : MonoBehaviour
{
    public GameObject eye;
    public GameObject menu;
    public GameObject scroll;

    public AudioClip scrollSFX;
    public AudioClip clickbomSFX;
    public AudioClip clickSFX; 
   
    public AudioSource audioMusic; 

    public GameObject optionsHolder;
    public GameObject loadHolder;
    public GameObject extraHolder;
    public GameObject creditsHolder;

    GameObject scrollContent;

    AudioSource audioSFX; 
        
    /// <summary>
    /// False while the menu is showing; only HideYoKids changes it.
    /// </summary>
    bool hidden = false;

    Vector3 eyePosA;
    Vector3 eyePosB;
    Vector3 eyeNewPosition;

    Vector3 menuPosA;
    Vector3 menuPosB;
    Vector3 menuNewPosition;

    Vector3 scrollPosA;
    Vector3 scrollPosB;
    Vector3 scrollNewPosition;

    void Start()
    {
        eyePosA = eye.transform.position;
        // The eye's away spot is 500 units further along z, while the menu and scroll below drop
        // 1000 units in y.
        eyePosB = new Vector3(eye.transform.position.x, eye.transform.position.y, eye.transform.position.z + 500);

        eyeNewPosition = eyePosA;

        menuPosA = menu.transform.position;
        menuPosB = new Vector3(menu.transform.position.x, menu.transform.position.y - 1000, menu.transform.position.z);

        menuNewPosition = menuPosA;

        scrollPosA = scroll.transform.position;
        scrollPosB = new Vector3(scroll.transform.position.x, scroll.transform.position.y - 1000, scroll.transform.position.z);

        scrollNewPosition = scrollPosA;

        audioSFX = GetComponent<AudioSource>();
    }

    void Update()
    {
        // Lerp with deltaTime times 7 covers that fraction of the remaining gap each frame, for
        // example about 0.12 at 60 fps, so motion slows near the target and approaches it without
        // a fixed end time.
        eye.transform.position = Vector3.Lerp(eye.transform.position, eyeNewPosition, Time.deltaTime * 7);
        menu.transform.position = Vector3.Lerp(menu.transform.position, menuNewPosition, Time.deltaTime * 7);
        scroll.transform.position = Vector3.Lerp(scroll.transform.position, scrollNewPosition, Time.deltaTime * 7);

        if(scrollContent != null)
        {
            // Starts from the scroll's current position, so the panel stays a small step ahead of
            // the scroll toward the same target instead of easing on its own.
            scrollContent.transform.position = Vector3.Lerp(scroll.transform.position, scrollNewPosition, Time.deltaTime * 7);
        }        

        audioMusic.volume = StaticManager.volume;
    }

    void NewBtn()
    {
        StartCoroutine(StartGame());
        // The click sound plays at once, while StartGame fades and then loads the map scene.
        audioSFX.PlayOneShot(clickbomSFX, StaticManager.volume);
    }

    void LoadBtn()
    {
        // The panel is chosen before the slide starts and is never cleared, so BackBtn brings the
        // last chosen panel back along with the scroll.
        scrollContent = loadHolder;
        StartCoroutine(HideYoKids());

        audioSFX.PlayOneShot(clickSFX, StaticManager.volume);
        audioSFX.PlayOneShot(scrollSFX, StaticManager.volume);
    }

    void CreditsBtn()
    {
        scrollContent = creditsHolder;
        StartCoroutine(HideYoKids());

        audioSFX.PlayOneShot(clickSFX, StaticManager.volume);
        audioSFX.PlayOneShot(scrollSFX, StaticManager.volume);
    }

    void OptionsBtn()
    {
        scrollContent = optionsHolder;
        StartCoroutine(HideYoKids());

        audioSFX.PlayOneShot(clickSFX, StaticManager.volume);
        audioSFX.PlayOneShot(scrollSFX, StaticManager.volume);
    }

    void ExtraBtn()
    {
        scrollContent = extraHolder;
        StartCoroutine(HideYoKids());

        audioSFX.PlayOneShot(clickSFX, StaticManager.volume);
        audioSFX.PlayOneShot(scrollSFX, StaticManager.volume);
    }

    void ExitBtn()
    {
        Application.Quit();
    }

    void BackBtn()
    {
        StartCoroutine(HideYoKids());

        audioSFX.PlayOneShot(clickSFX, StaticManager.volume);
        audioSFX.PlayOneShot(scrollSFX, StaticManager.volume); 
    }

    IEnumerator StartGame()
    {
        // Waits the value BeginFade returns, in seconds, before loading the map scene by its
        // StaticManager index.
        float fadeTime = GameObject.Find("_GM").GetComponent<Fading>().BeginFade(1);

        yield return new WaitForSeconds(fadeTime);

        Application.LoadLevel(StaticManager.mapScene);
    }

    /// <summary>
    /// Hiding moves the eye, then the menu, then the scroll, 0.25 s apart, and showing runs the
    /// reverse order. hidden is set only after both waits, from where the scroll was sent, so a click
    /// within that 0.5 s still sees the old state.
    /// </summary>
    IEnumerator HideYoKids()
    {
        if(!hidden)
        {
            eyeNewPosition = eyePosB;

            yield return new WaitForSeconds(0.25f);

            menuNewPosition = menuPosB;

            yield return new WaitForSeconds(0.25f);

            scrollNewPosition = scrollPosB;
        }
        else if(hidden)
        {
            scrollNewPosition = scrollPosA;

            yield return new WaitForSeconds(0.25f);

            menuNewPosition = menuPosA;
            
            yield return new WaitForSeconds(0.25f);

            eyeNewPosition = eyePosA;            
        }

        // For example, two clicks 0.2 s apart both find hidden false, both run the hide sequence,
        // and both end by setting hidden to true.
        hidden = scrollNewPosition == scrollPosB;
    }
}
