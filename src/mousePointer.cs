/*
 * Hides the system cursor and draws a chosen texture at the mouse position instead; MouseNormal,
 * MouseHover and MouseClick choose the texture. On the map scene it draws only while the in-game
 * menu is open, and on other scenes it always draws.
 */
using UnityEngine;

public class mousePointer : MonoBehaviour {
    public Texture2D cursorImageNormal;
    public Texture2D cursorImageHover;
    public Texture2D cursorImagePressed;

    Texture2D cursorImage;        
    
    int cursorWidth = 32;
    int cursorHeight = 32;

    void Start()
    {
        Cursor.visible = false;
        MouseNormal();       
    }

    void MouseNormal()
    {
        cursorImage = cursorImageNormal;        
    }

    void MouseHover()
    {
        cursorImage = cursorImageHover;        
    }

    void MouseClick()
    {
        cursorImage = cursorImagePressed;        
    }

    void OnGUI()
    {        
        if(Application.loadedLevel == StaticManager.mapScene)
        {
            if(StaticManager.inGameMenuActive)
            {
                // GUI y grows downward while mouse y grows upward, so y is flipped. For example,
                // mouse y 100 on a 720 px screen draws at 620, with the image's top-left corner at
                // the pointer.
                GUI.DrawTexture(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, cursorWidth, cursorHeight), cursorImage);
            }
        }
        else
        {
             GUI.DrawTexture(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, cursorWidth, cursorHeight), cursorImage);
        }
    }   
}
