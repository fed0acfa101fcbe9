/*
 * Each frame turns this object toward the mouse position minus a fixed offset.
 */
using UnityEngine;

public class Rem : MonoBehaviour
{
    void Update()
    {
        transform.LookAt(Input.mousePosition - new Vector3(780, 470, 0));
    }
}
