/*
 * Plays the attached footstep sound while either movement axis is past 0.3 in either direction. A
 * new play starts only after the last one ends, and only while the player is alive, the level is
 * unwon and the menu is closed.
 */
using UnityEngine;

public class Footsteps : MonoBehaviour
{
    private AudioSource audio;
    private float mv;
    private float mh;

    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void Update()
    {
        mv = Input.GetAxis("Vertical");
        mh = Input.GetAxis("Horizontal");

        if(mv > 0.3f || mv < -0.3f || mh > 0.3f || mh < -0.3f)
        {
            if(!audio.isPlaying && StaticManager.playerDead == false && StaticManager.levelWon == false && StaticManager.inGameMenuActive == false)
            {
                audio.volume = StaticManager.volume;
                // A random pitch from 0.8 to 1.1 makes repeated steps differ.
                audio.pitch = Random.Range(0.8f, 1.1f);
                audio.Play();
            }
        }
    }
}
