using UnityEngine;

// This script fades a full-screen texture in or out when the 'BeginFade' method is called.
public class AlphaFade : MonoBehaviour
{
    public Texture2D fadeLossTexture;                       // Texture that will overlay the screen.  This can be a black image or a loading graphic.
    public Texture2D fadeWinTexture;
    public float fadeSpeed = 0.3f;                          // Speed that the screen fades to and from black.

    private Texture2D fadeTexture;
    private float alpha;                                    // The texture's alpha value.  This is changed to create the fading effect.
    private int drawDepth = -1000;                          // The texture's order in the draw hierarchy: a low number means render on top.
    private int fadeDir = -1;                               // The direction of the fade: in = -1 or out = 1.


    void Start()
    {
        // Start on the win texture, so the opening fade-in shows it before any BeginFade call.
        fadeTexture = fadeWinTexture;
    }

    void OnGUI()
    {
        // Fade in or out depending on the direction.
        alpha += fadeDir * fadeSpeed * Time.deltaTime;
        // Force the number to lie between 0 and 1.
        alpha = Mathf.Clamp01(alpha);

        // Set the texture's alpha value and draw it on top of everything. Then loop.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        GUI.depth = drawDepth;
        // Drawn every GUI pass even at alpha 0. The GUI.color set above sets its transparency.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
    }


    // Sets fadeDir to the direction parameter so the screen knows which way to fade.
    // Also sets which texture gets drawn.
    // Returns the fade speed so scripts or co-routines can wait until the fade has finished.
    public float BeginFade(int direction, bool victory)
    {
        if (victory)
        {
            fadeTexture = fadeWinTexture;
        }
        else
        {
            fadeTexture = fadeLossTexture;
        }
        // direction is expected to be -1 (fade in) or 1 (fade out). Any other magnitude also
        // scales the speed.
        fadeDir = direction;
        // This is a rate per second, not a duration. Alpha covers 0..1 in 1/fadeSpeed seconds,
        // about 3.3 s at 0.3.
        return fadeSpeed;
    }
}
