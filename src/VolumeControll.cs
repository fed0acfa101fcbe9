/*
 * Copies the shared volume setting onto this object's audio source each frame.
 */
using UnityEngine;

public class VolumeControll : MonoBehaviour {

    AudioSource audio;

    void Start(){
	audio = GetComponent<AudioSource>();
    }

    void Update(){
	audio.volume = StaticManager.volume; 
    }

}
