/*
 * Replaces the text of three assigned UI labels, one private setter per label, which other objects
 * can invoke by name through SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonText : MonoBehaviour {

    public Text yText;
    public Text bText;
    public Text xText;

    void ChangeTextY(string text)
    {
        yText.text = text;
    }

    void ChangeTextB(string text)
    {
        bText.text = text;
    }

    void ChangeTextX(string text)
    {
        xText.text = text;
    }
}
