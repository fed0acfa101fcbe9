/*
 * Loops a blink on a press prompt and swaps its sprite each frame: keyEnter when no joystick names
 * are reported, a360 otherwise. Update latches a Submit press in stop, and the Blink coroutine
 * reads that flag after each cycle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BlinkUI : MonoBehaviour 
{

    public Image pressBtn;
    public Text pressTxt;
    public Sprite a360;
    public Sprite keyEnter;
    private bool stop = false;

    void Start()
    {
        StartCoroutine(Blink());
    }
	void Update () 
    {
        if (Input.GetJoystickNames().Length == 0)
        {
            pressBtn.sprite = keyEnter;
        }
        else
        {
            pressBtn.sprite = a360;
        }
        if (Input.GetButton("Submit") & !stop)
        {
            stop = true;
        }
	}

    private IEnumerator Blink()
    {
        yield return new WaitForSeconds(1f);
        pressBtn.enabled = false;
        pressTxt.enabled = false;
        yield return new WaitForSeconds(0.2f);
        pressBtn.enabled = true;
        pressTxt.enabled = true;
        // Because stop is only read here, a press loads the map scene at the end of the current
        // 1.2-second cycle.
        if (stop)
        {
            Application.LoadLevel(StaticManager.mapScene);
        }
        else
        {
            StartCoroutine(Blink());
        }

    }
}
