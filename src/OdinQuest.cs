/*
 * Each frame, Odin's message is rewritten from StaticManager.questCounter. While the counter is 0
 * it shows the quest offer. Otherwise it shows a reminder and hides the eye icon and accept
 * button. AcceptQuest increments the counter, so the next Update switches the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class OdinQuest : MonoBehaviour
{

    public Text odinMsg;
    public Graphic odinEyeIcon;
    public Graphic odinBtn;


    void Update ()
    {
        // 0 is before you have taken the quest
		if(StaticManager.questCounter == 0)
        {
            odinMsg.text = "As you enter the great hall you see Odin himself\nstand before you. as you stand before him he\nstarts talking too you.\n\nthere you are brave hero, thank you for\ncomming to my aid.\n\nI have a quest for you. Someone has stolen my\neye from mimes well. i don't know who is to\nblame. but to save this realm from destuction\nyou will have to find it and return it somehow.\n\nwill you do this for me?\n\nQuest:\nFind the artifact";
        }
        else
        {
            odinMsg.text = "Odin has now left the room.\nBut you know what to do!\n\nQuest:\nSearch every nook and corner of midtgard, and\nfind whom ever stole odins eye from mimes\nwell, and get it back.";

            odinEyeIcon.enabled = false;
            odinBtn.enabled = false;
        }


		
	}

    void AcceptQuest()
    {
        Debug.Log("Quest Accepted");
        // Any nonzero value counts as accepted, and repeated calls keep incrementing the counter.
        StaticManager.questCounter++;
    }
}
