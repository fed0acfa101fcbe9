using UnityEngine;

// AlphaFade under the name the splash, menu, map and city scripts ask for, with their
// one-argument BeginFade: it fades on the win texture.
public class Fading : AlphaFade
{
    public float BeginFade(int direction)
    {
        return BeginFade(direction, true);
    }
}
