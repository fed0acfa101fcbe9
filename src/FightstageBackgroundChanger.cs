/*
 * Picks one of four terrains once when the object starts and applies that terrain's floor material
 * and backdrop sprite as a pair, so the floor and backdrop always come from the same set.
 */
using UnityEngine;
using UnityEngine.UI;

/* Filename: FightstageBackgroundChanger.cs
 * 
 * Picks a random terrain and changes backdrop and floor
 */

public class FightstageBackgroundChanger : MonoBehaviour
{

    public Image theBackdrop;
    public Renderer theFloor;

    public Sprite desertBackdrop;
    public Sprite highlandBackdrop;
    public Sprite forestBackdrop;
    public Sprite swampBackdrop;

    public Material desertFloor;
    public Material highlandFloor;
    public Material forestFloor;
    public Material swampFloor;


    private int roll;

    private void Start()
    {
        PickRandomBG();
    }

    private void PickRandomBG()
    {
        // The integer overload of Random.Range excludes its maximum, so roll is 1 to 4 and each
        // case below has an equal chance. The case order differs from the field order: a roll of 3
        // picks swamp, not forest.
        roll = Random.Range(1, 5);
        switch (roll)
        {
            case 1:
                PickDesert();
                break;
            case 2:
                PickHighland();
                break;
            case 3:
                PickSwamp();
                break;
            case 4:
                PickForest();
                break;
        }
    }

    // Change images for backdrop (clean background)
    private void PickDesert()
    {
        // Each Pick method sets both the floor Renderer's material and the backdrop Image's
        // sprite.
        theFloor.material = desertFloor;
        theBackdrop.sprite = desertBackdrop;
    }

    private void PickHighland()
    {
        theFloor.material = highlandFloor;
        theBackdrop.sprite = highlandBackdrop;
    }

    private void PickForest()
    {
        theFloor.material = forestFloor;
        theBackdrop.sprite = forestBackdrop;
    }

    private void PickSwamp()
    {
        theFloor.material = swampFloor;
        theBackdrop.sprite = swampBackdrop;
    }

    private void PickCave()
    {
    }

}
