/*
 * Lets the player spend stat points on strength, stamina or endurance, and shows the three stat
 * images only while StaticManager.statChangeActive is set and points remain. Each stat answers to
 * a D-pad direction or a number key.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatControll : MonoBehaviour {

	public Image strengtImg;
	public Image staminaImg;
	public Image enduranceImg;
	
	private bool pressOnce;
	
	void Start () 
	{
		strengtImg.enabled = false;
		staminaImg.enabled = false;
		enduranceImg.enabled = false;
	}
	
	void Update () 
	{
		if(StaticManager.statChangeActive && StaticManager.statpoints > 0)
		{
			strengtImg.enabled = true;
			staminaImg.enabled = true;
			enduranceImg.enabled = true;

			#region INCREASE STAT

			#region INCREASE STRENGTH
			// D-pad up past 0.2 or key 1 adds strength. Setting pressOnce also blocks the stamina
			// and endurance checks below in the same frame, so one frame spends at most one point.
			if(Input.GetAxis("360_DPAD_Vertical") > 0.2f && !pressOnce)
			{
				StaticManager.statStrength ++;
				StaticManager.statpoints --;
				pressOnce = true;
			}
            else if (Input.GetKey(KeyCode.Alpha1) && !pressOnce)
            {
                StaticManager.statStrength++;
                StaticManager.statpoints--;
                pressOnce = true;
            }
			#endregion

			#region 	INCREASE STAMINA
			if(Input.GetAxis("360_DPAD_Horizontal") < -0.2f && !pressOnce)
			{
				StaticManager.statStamina++;
				StaticManager.statpoints --;
				// Spending on stamina also resets the stored health to the new maximum: stamina 3
				// gives 115.
				StaticManager.healthpoints = 100 + StaticManager.statStamina *5;
				pressOnce = true;
			}
            else if (Input.GetKey(KeyCode.Alpha2) && !pressOnce)
            {
                StaticManager.statStamina++;
                StaticManager.statpoints--;
                StaticManager.healthpoints = 100 + StaticManager.statStamina * 5;
                pressOnce = true;
            }
			#endregion

			#region INCREASE ENDURANCE

			if(Input.GetAxis("360_DPAD_Horizontal") > 0.2f && !pressOnce)
			{
				StaticManager.statEndurance++;
				StaticManager.statpoints --;
				pressOnce = true;
			}
            else if (Input.GetKey(KeyCode.Alpha3) && !pressOnce)
            {
                StaticManager.statEndurance++;
                StaticManager.statpoints--;
                pressOnce = true;
            }
			#endregion
			
			#endregion

            // pressOnce clears only when both D-pad axes read exactly 0 and none of the keys 1 to
            // 3 is held, so holding an input spends just one point.
            if (Input.GetAxis("360_DPAD_Vertical") == 0 && Input.GetAxis("360_DPAD_Horizontal") == 0 && !Input.GetKey(KeyCode.Alpha1) && !Input.GetKey(KeyCode.Alpha2) && !Input.GetKey(KeyCode.Alpha3))
			{
				pressOnce = false;
			}
		}
		else 
		{
			strengtImg.enabled = false;
			staminaImg.enabled = false;
			enduranceImg.enabled = false;
		}
	}
}
