using UnityEngine;
using UnityEngine.UI;

public class DetectInputDevice : MonoBehaviour {
    //How images should be stored

    //Button Icons
    public Image submitIcon;
    public Image characterIcon;
    public Image questIcon;
    public Image inventoryIcon;

    //Stat icons
    public Image strenghtStatIcon;
    public Image staminaStatIcon;
    public Image enduranceStatIcon;

    //Keyboard (QWERT) Sprites
    public Sprite keyQ;
    public Sprite keyW;
    public Sprite keyE;
    public Sprite keyR;
    public Sprite key1;
    public Sprite key2;
    public Sprite key3;

    //360 Controller Sprites
    public Sprite a360;
    public Sprite b360;
    public Sprite x360;
    public Sprite y360;

    public Sprite dpadUp;
    public Sprite dpadLeft;
    public Sprite dpadRight;
    public Sprite dpadDown;

    public Sprite start360;
    public Sprite keyEsc;
    public Sprite keyEnter;

    void Start()
    {
        //Decide in the beginnings what icons to show
        UseKeyboard();
    }

    void Update()
    {
        //Check for controllers
        if (Input.GetJoystickNames().Length == 0)
        {
            //If there are no controllers, use the following
            UseKeyboard();
        }
        else
        {
            //If there are controllers, use other commands
            Use360Controller();
        }

    }

    void UseKeyboard()
    {
        submitIcon.sprite = keyEnter;
        characterIcon.sprite = keyW;
        questIcon.sprite = keyE;
        inventoryIcon.sprite = keyR;

        strenghtStatIcon.sprite = key1;
        staminaStatIcon.sprite = key2;
        enduranceStatIcon.sprite = key3;
    }

    /// <summary>
    /// A/B/X/Y map to submit, character, quest and inventory. D-pad up, left and right map to the
    /// three stats.
    /// </summary>
    void Use360Controller()
    {
        submitIcon.sprite = a360;
        characterIcon.sprite = b360;
        questIcon.sprite = x360;
        inventoryIcon.sprite = y360;

        strenghtStatIcon.sprite = dpadUp;
        staminaStatIcon.sprite = dpadLeft;
        enduranceStatIcon.sprite = dpadRight;
    }
}
