/*
 * Runs a city screen with four locations (Odin, healer, smith, bar). Each Visit method turns on
 * that location's graphics plus a shared back graphic. FadeAll turns them all off again. The
 * health bar is never disabled; it is moved between the positions of the scene objects
 * "HealthHide" and "HealthShow". ExitMenu fades out through the Fading component on "_GM" and then
 * loads the map scene index held in StaticManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CitySceneMaster : MonoBehaviour
{

    public Graphic odin;
    public Text odinMsg;
    public Graphic odinEyeIcon;
    public Graphic odinBtn;

    public Graphic healer;
    public GameObject healthBar;
    public Text healingMsg;
    public Graphic healerBtn;


    public Graphic smith;
    public Text smithMsg;

    public Graphic bar;
    public Text barMsg;

    public Graphic universalBack;



    void Awake()
    {
        universalBack.enabled = false;
        // The health bar starts at the "HealthHide" anchor, with its z set to 0. The position is
        // looked up by name on each call, so both anchor objects must exist in the scene.
        healthBar.transform.position = new Vector3(GameObject.Find("HealthHide").transform.position.x, GameObject.Find("HealthHide").transform.position.y, 0);

    }

    void Update()
    {

    }

    void VisitOdin()
    {
        odin.enabled = true;
        odinMsg.enabled = true;

        // The eye icon and accept button appear only before the quest is taken. OdinQuest.Update
        // also hides them every frame once the counter is not 0.
        if(StaticManager.questCounter == 0)
        {
            odinEyeIcon.enabled = true;
            odinBtn.enabled = true;
        }

        

        universalBack.enabled = true;
    }

    void VisitHealer()
    {
        healer.enabled = true;

        healthBar.transform.position = new Vector3(GameObject.Find("HealthShow").transform.position.x, GameObject.Find("HealthShow").transform.position.y, 0);

        universalBack.enabled = true;
        healingMsg.enabled = true;
        healerBtn.enabled = true;

    }

    void VisitSmith()
    {
        smith.enabled = true;
        smithMsg.enabled = true;

        universalBack.enabled = true;
    }

    void VisitBar()
    {

        bar.enabled = true;
        barMsg.enabled = true;

        universalBack.enabled = true;
    }

    void ExitMenu()
    {

        StartCoroutine(NewScene(StaticManager.mapScene));
    }

    void UniversalBack()
    {
        FadeAll();
    }

    IEnumerator NewScene(int scene)
    {
        // BeginFade(1) returns the fade duration, and waiting that long lets the fade finish
        // before the scene changes.
        float fadeTime = GameObject.Find("_GM").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        // Loads by build index, not by scene name.
        Application.LoadLevel(scene);
    }

    void FadeAll()
    {
        odin.enabled = false;
        odinMsg.enabled = false;
        odinEyeIcon.enabled = false;
        odinBtn.enabled = false;

        healer.enabled = false; 
        // Hiding moves the bar back to "HealthHide" rather than disabling it, which undoes
        // VisitHealer.
        healthBar.transform.position = new Vector3(GameObject.Find("HealthHide").transform.position.x, GameObject.Find("HealthHide").transform.position.y, 0);
        healerBtn.enabled = false;
        healingMsg.enabled = false;

        smith.enabled = false;
        smithMsg.enabled = false;

        bar.enabled = false;
        barMsg.enabled = false;

        universalBack.enabled = false;
    }

}
