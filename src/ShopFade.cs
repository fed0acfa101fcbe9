/*
 * On start, enables the graphic and cross-fades its alpha toward 1 over 1,000,000,000 seconds,
 * ignoring time scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopFade : MonoBehaviour
{

    public Graphic test;


	// Use this for initialization
	void Start ()
    {

        test.enabled = true;

        test.CrossFadeAlpha(1, 1000000000, true);

        Debug.Log("This");
	}
	
}
