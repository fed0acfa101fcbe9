/*
 * Turns 2D trigger contact by the object named PlayerIcon into messages sent to the EventMaster
 * object. The messages are named after this object. Entering and leaving both send the bare name,
 * which EventMaster treats as a hover toggle, and they show or hide the player's hint. Holding
 * Submit inside, with the in-game menu closed, sends the name plus Enter.
 */
using UnityEngine;

public class EventHandler : MonoBehaviour
{
    GameObject eventMaster;
    private AudioSource audio;

    void Start()
    {
        audio = GameObject.Find("SFX").GetComponent<AudioSource>();
        eventMaster = GameObject.Find("EventMaster");
        audio.volume = StaticManager.volume;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "PlayerIcon")
        {
            eventMaster.SendMessage(this.gameObject.name);
            col.SendMessage("ShowHint");
            Debug.Log("You are now at " + this.gameObject.name);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {        
        // Runs every physics step while the two objects overlap, so holding Submit restarts the
        // sound and resends Enter each step.
        if (col.gameObject.name == "PlayerIcon" && Input.GetButton("Submit") && StaticManager.inGameMenuActive == false)
        {
            audio.Play();
            // Stored in shared static state before the Enter message, which starts a scene change.
            StaticManager.mapPos = col.transform.position;
            eventMaster.SendMessage(this.gameObject.name + "Enter");
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.name == "PlayerIcon")
        {
            eventMaster.SendMessage(this.gameObject.name);
            col.SendMessage("HideHint");
            Debug.Log("You have now left " + this.gameObject.name);
        }
    }
}
