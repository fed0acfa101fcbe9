/*
 * Fades music in toward the start-up volume and out once the level is won or the player dies.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicFade: MonoBehaviour{
 
    float muteVolume = 0;
    float volume;
    AudioSource audio;
    float topVolume = StaticManager.volume;
    float volumFactor = 0.25f;

    void Start(){
	audio = GetComponent<AudioSource>();
    }

    void Update(){
	// The source plays at half the internal level, so a top volume of 1 reaches 0.5 after about 4
	// seconds.
	audio.volume = volume / 2; 
	

	if (StaticManager.levelWon || StaticManager.playerDead){
	    FadeOut();
	}else{
 	    FadeIn();
	}
    }

    void FadeIn(){
	if (volume <= topVolume){
		volume += volumFactor * Time.deltaTime;
	}
    }

    void FadeOut(){
	if (volume >= muteVolume){
		volume -= volumFactor * Time.deltaTime;
	}
    }

}
