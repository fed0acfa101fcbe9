using UnityEngine;

/// <summary>
/// Holds game-wide state in static fields, so values persist across scene loads and any script can
/// read or write them without a reference. The volume feeds AudioSource volume and PlayOneShot
/// scaling throughout.
/// </summary>
public class StaticManager : MonoBehaviour
{
    public static float volume = 0.5f;    
    public static bool inGameMenuActive; // Keep track of if in game menu is active
    public static bool playerDead;

    public static int lives = 3;

    public static bool levelWon;


    // Stats
    public static int experience = 0;
    public static int healthpoints = 100;
    public static int enemiesDefetedLast = 5;

    // Icons
    public static Vector3 mapPos;    // Keep track of player icon pos
    /// <summary>
    /// Set every frame by InGameMenu: false while the menu is open, true otherwise.
    /// </summary>
    public static bool iconMove = true;

    public static int questCounter = 0;

    public static bool statChangeActive;
    public static int statLevel = 1;
    public static int statStrength = 1;
    public static int statStamina;
    public static int statEndurance;
    public static int statpoints = 0;

    public static int gold;
    public static int healingPots;

    /// <summary>
    /// Build indices for Application.LoadLevel; they must match the scene order in the build
    /// settings.
    /// </summary>
    public static int menuScene = 1;
    public static int mapScene = 2;
    public static int fightScene = 3;
    public static int rewardScene = 4;
    public static int cityScene = 5;
    public static int splashScene = 0;
}
