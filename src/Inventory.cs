/*
 * Slides an inventory panel between two scene markers with the same toggle and force-hide flow as
 * the character sheet, using Y or R and the overlay's Y label. A toggle sets the target marker and
 * label at once, then flips hidden after half a second.
 */
using UnityEngine;
using System.Collections;

public class Inventory : MonoBehaviour {

    private bool hidden = true;

    private GameObject buttons;

    private Vector3 newPosition;
        
    /// <summary>
    /// Set when a toggle starts and cleared when it ends, so holding the key does not restart the
    /// coroutine every frame.
    /// </summary>
    bool pressOnce = false;
       
    void Start () {
        buttons = GameObject.Find("ButtonsOverlay");
        newPosition = GameObject.Find("InventoryHidePos").transform.position;
    }

    void Update () {
       
        if (Input.GetButton("360_Y") || Input.GetKey (KeyCode.R)){
            if (!pressOnce && !StaticManager.inGameMenuActive){
                StartCoroutine (ShowInventory ());
                pressOnce = true;
            }
        }
    
        transform.position = Vector3.Lerp (transform.position, newPosition, Time.deltaTime * 7);  
         
        // A stick tilt or key press beyond 0.2 either way closes the panel unless the in-game menu
        // is open.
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
        newPosition = GameObject.Find("InventoryHidePos").transform.position;
        buttons.SendMessage("ChangeTextY", "Show inventory");
        hidden = true;
        pressOnce = false;
        // Cancels any pending toggle, which would otherwise flip hidden after this reset.
        StopAllCoroutines();

    }    
    
    IEnumerator ShowInventory () {
        if (hidden){
            newPosition = GameObject.Find("InventoryShowPos").transform.position;
            buttons.SendMessage("ChangeTextY", "Hide inventory");
        }else if (!hidden){
            newPosition = GameObject.Find("InventoryHidePos").transform.position; 
            buttons.SendMessage("ChangeTextY", "Show inventory");
        } 
    
        yield return new WaitForSeconds(0.5f);
        hidden = !hidden;
        pressOnce = false;
    }
}
