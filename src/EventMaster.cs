using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Receives location messages by method name and drives the map's location images and scene
/// changes. Each bare-name method flips its image between the normal and hover sprites, so it
/// relies on enter and exit messages arriving in pairs. Each name-plus-Enter method starts
/// EnterScene with a scene index from StaticManager: the city scene for Asgard and the fight scene
/// for the six other locations. EnterScene asks the Fading component on the _GM object to fade,
/// waits the value it returns and then loads the scene.
/// </summary>
public class EventMaster : MonoBehaviour
{
    // Character poses
    // Needed pose sets:
    // 1. Normal
    // 2. Hover
    // 3. Click or Enter

    // Bifrost
    public Image bifrost;
    public Sprite bifrostNormal;
    public Sprite bifrostHover;

    // Yggdrasil
    public Image yggdrasil;
    public Sprite yggdrasilNormal;
    public Sprite yggdrasilHover;

    // Asgard
    public Image asgard;
    public Sprite asgardNormal;
    public Sprite asgardHover;

    // Mimesbrønn
    public Image mimesbrønn;
    public Sprite mimesbrønnNormal;
    public Sprite mimesbrønnHover;

    // Urdarbrønnen
    public Image urdarbrønnen;
    public Sprite urdarbrønnenNormal;
    public Sprite urdarbrønnenHover;

    // Helheimen
    public Image helheimen;
    public Sprite helheimenNormal;
    public Sprite helheimenHover;

    // Midgardsormen
    public Image midgardsormen;
    public Sprite midgardsormenNormal;
    public Sprite midgardsormenHover;

    // Events
    void Bifrost()
    {
        // Any sprite other than bifrostNormal counts as hover, so an odd number of messages leaves
        // the hover sprite showing; every location below follows the same pattern.
        if(bifrost.sprite == bifrostNormal)
        {
            bifrost.sprite = bifrostHover;
        }
        else
        {
            bifrost.sprite = bifrostNormal;
        }
    }

    void BifrostEnter()
    {
        // May be started again on later physics steps while Submit is held, since EventHandler
        // resends Enter each step; each coroutine fades and loads on its own.
        StartCoroutine(EnterScene(StaticManager.fightScene));        
    }

    void Yggdrasil()
    {
        if (yggdrasil.sprite == yggdrasilNormal)
        {
            yggdrasil.sprite = yggdrasilHover;
        }
        else
        {
            yggdrasil.sprite = yggdrasilNormal;
        }
    }

    void YggdrasilEnter()
    {
        StartCoroutine(EnterScene(StaticManager.fightScene));
    }

    void Asgard()
    {
        if (asgard.sprite == asgardNormal)
        {
            asgard.sprite = asgardHover;
        }
        else
        {
            asgard.sprite = asgardNormal;
        }
    }

    void AsgardEnter()
    {
        StartCoroutine(EnterScene(StaticManager.cityScene));
    }

    void Mimesbrønn()
    {
        if (mimesbrønn.sprite == mimesbrønnNormal)
        {
            mimesbrønn.sprite = mimesbrønnHover;
        }
        else
        {
            mimesbrønn.sprite = mimesbrønnNormal;
        }
    }

    void MimesbrønnEnter()
    {
        StartCoroutine(EnterScene(StaticManager.fightScene));
    }

    void Urdarbrønnen()
    {
        if (urdarbrønnen.sprite == urdarbrønnenNormal)
        {
            urdarbrønnen.sprite = urdarbrønnenHover;
        }
        else
        {
            urdarbrønnen.sprite = urdarbrønnenNormal;
        }
    }

    void UrdarbrønnenEnter()
    {
        StartCoroutine(EnterScene(StaticManager.fightScene));
    }

    void Helheimen()
    {
        if (helheimen.sprite == helheimenNormal)
        {
            helheimen.sprite = helheimenHover;
        }
        else
        {
            helheimen.sprite = helheimenNormal;
        }
    }

    void HelheimenEnter()
    {
        StartCoroutine(EnterScene(StaticManager.fightScene));
    }

    void Midgardsormen()
    {
        if (midgardsormen.sprite == midgardsormenNormal)
        {
            midgardsormen.sprite = midgardsormenHover;
        }
        else
        {
            midgardsormen.sprite = midgardsormenNormal;
        }
    }

    void MidgardsormenEnter()
    {
        StartCoroutine(EnterScene(StaticManager.fightScene));
    }

    IEnumerator EnterScene(int scene)
    {
        // The return value of BeginFade is used directly as the wait in seconds, so the load
        // happens after that delay whether or not the fade has visibly finished.
        float fadeTime = GameObject.Find("_GM").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        // Loads by build index, so the indices in StaticManager must match the scene order in the
        // build settings.
        Application.LoadLevel(scene);
    }
}
