/*
 * Slides a stats panel between two scene markers and rebuilds its text from StaticManager every
 * frame. B or W starts a toggle coroutine that sets the target marker and relabels the overlay
 * button, then flips hidden after half a second. Any movement input hides the panel at once. Stat
 * spending is reported active only while the panel is shown and points remain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 

public class CharacterSheet : MonoBehaviour {

    public Text statText;
    private bool hidden = true;
    private GameObject buttons;
    private Vector3 newPosition;
        
    /// <summary>
    /// Blocks repeat toggles while the key is held, until the coroutine finishes or ForceHide
    /// clears it.
    /// </summary>
    bool pressOnce = false;
       
    void Start () {
        buttons = GameObject.Find("ButtonsOverlay");
        newPosition = GameObject.Find("CharacterHidePos").transform.position;
    }

    void Update () {
        UpdateStats();
        
        if(StaticManager.statpoints>0 && !hidden){
            StaticManager.statChangeActive = true; 
        }else{
            StaticManager.statChangeActive = false; 
        }

        if (Input.GetButton("360_B") || Input.GetKey (KeyCode.W)){
            if (!pressOnce && !StaticManager.inGameMenuActive){
                StartCoroutine (ShowCharacterSheet ());
                pressOnce = true;
            }
        }
        // Each frame covers a share of the remaining distance, about 7/60 ≈ 12% at 60 fps, so the
        // panel slows as it nears the marker.
        transform.position = Vector3.Lerp (transform.position, newPosition, Time.deltaTime * 7);  
         
        if(Input.GetAxis("Horizontal") < -0.2f || Input.GetAxis("Horizontal") > 0.2f){
            if (!StaticManager.inGameMenuActive){
                ForceHide();
            }
            
        }
        if(Input.GetAxis("Vertical") < -0.2f || Input.GetAxis("Vertical") > 0.2f){
            if (!StaticManager.inGameMenuActive){
                ForceHide();
            }
        }   
    }
    
    private void ForceHide(){
        newPosition = GameObject.Find("CharacterHidePos").transform.position;
        buttons.SendMessage("ChangeTextB", "Show character");
        hidden = true;
        pressOnce = false;
        // Stops a pending toggle so it cannot flip hidden back to false after this forced hide.
        StopAllCoroutines();
    }    
    
    IEnumerator ShowCharacterSheet () {
        if (hidden){
            newPosition = GameObject.Find("CharacterShowPos").transform.position;
            buttons.SendMessage("ChangeTextB", "Hide character");
        }else if (!hidden){
            newPosition = GameObject.Find("CharacterHidePos").transform.position; 
            buttons.SendMessage("ChangeTextB", "Show character");
        } 
    
        // hidden keeps its old value during the wait, so the next toggle chooses its direction
        // from the state before this one.
        yield return new WaitForSeconds(0.5f);
        hidden = !hidden;
        pressOnce = false;
    }

    void UpdateStats () {

        statText.text = "level\t" + StaticManager.statLevel + "\n\n" + "strength\t\t=\t" + StaticManager.statStrength + 
                       "\nstamina\t\t=\t" + StaticManager.statStamina + "\nendurance\t\t=\t" + StaticManager.statEndurance + "\n\n" ;
        
        if (StaticManager.statpoints>0 && !statText.text.Contains("new point")){
            statText.text = statText.text + "new point\t\t(" + StaticManager.statpoints + ")";
        }
    }
}
