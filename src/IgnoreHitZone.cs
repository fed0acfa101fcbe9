/*
 * Answers a ToggleGotHit message with a log line and nothing more.
 */
using UnityEngine;

public class IgnoreHitZone : MonoBehaviour
{
    private void ToggleGotHit()
    {
        Debug.Log("You hit the wall");
    }
}
