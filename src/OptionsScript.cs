using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches the screen to one of three fixed resolutions while keeping the current full-screen
/// setting, and copies its slider into the shared volume.
/// </summary>
public class OptionsScript : MonoBehaviour
{
    public Slider volumeSlider;

    void Start()
    {
                
    }

    void Update ()
    {
        
    }

    void BigRes()
    {
        ChooseResolution(1);
    }

    void MedRes()
    {
        ChooseResolution(2);
    }

    void SmaRes()
    {
        ChooseResolution(3);
    }

    /// <summary>
    /// A pick other than 1, 2 or 3 matches no case and leaves the resolution unchanged.
    /// </summary>
    void ChooseResolution(int pick)
    {
        // Read first so that changing size does not change full-screen mode.
        bool isFullScreen = Screen.fullScreen;

        switch(pick)
        {
            case 1:
                Screen.SetResolution(1600, 900, isFullScreen);
                break;
            case 2:
                Screen.SetResolution(1360, 768, isFullScreen);
                break;
            case 3:
                Screen.SetResolution(1280, 720, isFullScreen);
                break;
        }
    }

    void SetVolume()
    {
        StaticManager.volume = volumeSlider.value;
    }

}
