/*
 * Shows or hides a hint label and its image together. Both start hidden, and the ShowHint and
 * HideHint messages from EventHandler switch them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageHintText : MonoBehaviour
{
    public Text hintText;
    public Image hintImage;

    void Start()
    {
        HideHint();
    }

    void HideHint()
    {
        hintText.enabled = false;
        hintImage.enabled = false;
    }

    void ShowHint()
    {
        hintText.enabled = true;
        hintImage.enabled = true;
    }
}
