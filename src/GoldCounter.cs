/*
 * Copies the shared gold total into a UI label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldCounter : MonoBehaviour
{
    public Text goldCounter;

    void Update()
    {
        goldCounter.text = StaticManager.gold.ToString();
    }
}
