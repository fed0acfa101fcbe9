using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class QuestLog : MonoBehaviour {

    public Text questText;
    private GameObject buttons;

    //init, find overlay buttons and QuestHidePos object
    private void Start() {
        buttons = GameObject.Find("ButtonsOverlay");
        // SendMessage reports an error if no component on ButtonsOverlay has ChangeTextX.
        buttons.SendMessage("ChangeTextX", "Show quest log");
        // The panel starts at the hide position to match hidden = true. Both scene objects must
        // exist, or Find returns null and this throws.
        newPosition = GameObject.Find("QuestHidePos").transform.position;
    }

    //variables used in Update function
    private Vector3 newPosition;
    private bool hidden = true;
    private bool pressOnce = false;

    //constantly running game loop
    private void Update() {
        UpdateQuestText();

        //if X-button or e-key pressed
        if (Input.GetButton("360_X") || Input.GetKey(KeyCode.E)) {
            //if not pressed already, begin flapping animation and set pressOnce to true
            if (!pressOnce && !StaticManager.inGameMenuActive) {
                // Holding the button starts a new toggle each time the coroutine clears pressOnce,
                // so the panel flips about every half second.
                StartCoroutine(ShowQuestLog());
                pressOnce = true;
            }
        }
            
        //flap animation for quest log
        transform.position = Vector3.Lerp(transform.position, newPosition, Time.deltaTime * 7);

        //hide quest log if user attempts to move
        if (Input.GetAxis("Horizontal") < -0.2f || Input.GetAxis("Horizontal") > 0.2f) {
            // The 0.2 dead zone keeps small stick drift from hiding the panel.
            if (!StaticManager.inGameMenuActive)
                ForceHide();
        }

        //hide quest log if user attempts to move
        if (Input.GetAxis("Vertical") < -0.2f || Input.GetAxis("Vertical") > 0.2f) {
            if (!StaticManager.inGameMenuActive)
                ForceHide();
        }
    }

    //force hide function used by the update function
    private void ForceHide() {
        newPosition = GameObject.Find("QuestHidePos").transform.position;
        buttons.SendMessage("ChangeTextX", "Show quest log");
        hidden = true;
        pressOnce = false;
        StopAllCoroutines();
    }

    //show quest log function, uses IEnumerator since function is dependant on time and call
    private IEnumerator ShowQuestLog() {
        //if hidden, show; else hide
        if (hidden) {
            newPosition = GameObject.Find("QuestShowPos").transform.position;
            buttons.SendMessage("ChangeTextX", "Hide quest log");
        } else if (!hidden){
            newPosition = GameObject.Find("QuestHidePos").transform.position;
            buttons.SendMessage("ChangeTextX", "Show quest log");
        }

        //make the function wait for half a second before executing the rest
        yield return new WaitForSeconds(.5f);
        //reverse the hidden bool and set pressOnce to false
        hidden = !hidden;
        // hidden flips only after the wait, not at the start of the toggle.
        pressOnce = false;
    }

    private void UpdateQuestText() {

        // Any counter value other than 0 or 1 leaves the text as it was last set.
        switch (StaticManager.questCounter) {
            case 0:
                questText.text = "Quest log \n\n -\tYou have been summoned by Odin. Go to the city of Asgard and\n" +
                    "visit Odin to find out what he wants.";
                break;
            case 1:
                questText.text = "Quest log \n\n -\tSearch for Odins stolen eye in Midgard. You might have to fight\n" +
                    "various enemies to get the eye back.";
                break;
            case 2: 
                break;
            default:
                break;
        }

    }
}
