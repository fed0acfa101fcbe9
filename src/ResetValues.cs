/*
 * On load, clears the shared player-dead flag, but only while lives remain.
 */
using UnityEngine;

public class ResetValues : MonoBehaviour
{
    void Awake()
    {
        if (StaticManager.lives > 0)
        {
            StaticManager.playerDead = false;
        }
    }
}
