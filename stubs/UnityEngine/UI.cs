// Stand-in for the Unity engine's UI, written from the game's calls.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        Color tint = new Color(1, 1, 1, 1);
        float fadeFrom, fadeTo, fadeDuration;
        double fadeStart = -1;

        // While a cross-fade runs, its alpha moves from where it began toward its target.
        public Color color
        {
            get
            {
                Color c = tint;
                if (fadeStart >= 0)
                {
                    c.a = Mathf.Lerp(fadeFrom, fadeTo, fadeDuration > 0 ? (float)((Engine.time - fadeStart) / fadeDuration) : 1);
                }
                return c;
            }
            set
            {
                tint = value;
                fadeStart = -1;
            }
        }

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFrom = color.a;
            fadeTo = alpha;
            fadeDuration = duration;
            fadeStart = Engine.time;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
