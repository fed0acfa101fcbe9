/*
 * Toggles the in-game menu with Start or Escape. Each frame it brings the menu position, the faded
 * background and icon movement into line with the shared inGameMenuActive flag. The menu moves
 * between two named scene markers, and the volume slider writes into the shared volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameMenu : MonoBehaviour {
    
    public Slider volumeSlider;

    public Image fadedBG;

    /// <summary>
    /// Set on press and cleared on release, so a held button or key toggles the menu only once.
    /// </summary>
    bool clickOnce;
    
    void Start()
    {
        transform.position = GameObject.Find("InGameMenuHidePos").transform.position;
        volumeSlider.value = StaticManager.volume;
    }

    void Update()
    {
        if (Input.GetButtonDown("360_Start") || Input.GetKeyDown(KeyCode.Escape))
        {
            if (!clickOnce)
            {
                HideMenu();
            }
           
        }

        if(Input.GetButtonUp("360_Start") || Input.GetKeyUp(KeyCode.Escape))
        {
            clickOnce = false;
        }
        
        if(StaticManager.inGameMenuActive == true)
        {
            StaticManager.iconMove = false;
            fadedBG.enabled = true;
            // Looked up by name every frame, so both marker objects must exist in the scene.
            transform.position = GameObject.Find("InGameMenuShowPos").transform.position;
        }
        else if(StaticManager.inGameMenuActive == false)
        {
            StaticManager.iconMove = true;
            fadedBG.enabled = false;
            transform.position = GameObject.Find("InGameMenuHidePos").transform.position;
        }        
    }

    void HideMenu()
    {
        StaticManager.inGameMenuActive = !StaticManager.inGameMenuActive;
        clickOnce = true;
    }

    void ExitBtn()
    {
        Application.LoadLevel(StaticManager.menuScene);
    }

    void SetVolume()
    {
        StaticManager.volume = volumeSlider.value;
    }
}
