/*
 * Holds a character class's name, description and three integer stats behind plain read-write
 * properties with no checks, so the strings stay null and the stats stay 0 until a subclass or
 * caller assigns them. Subclasses fill the values in through the setters, as BaseWarriorClass
 * does.
 */
using UnityEngine;


public class BaseCharacterClass 
{

    private string characterClassName;

    private string characterClassDescription;

    /// <summary>
    /// All three stats start at zero, and a setter accepts any int, including a negative one.
    /// </summary>
    private int stamina;
    private int endurance;
    private int strenght;



    #region GETTERS AND SETTERS
    public string CharacterClassName
    {
        set
        {
            characterClassName = value;
        }
        get
        {
            return characterClassName;
        }
    }

    public string CharacterClassDescription
    {
        set
        {
            characterClassDescription = value;
        }
        get
        {
            return characterClassDescription;
        }
    }


    public int Stamina
    {
        set
        {
            stamina = value;
        }
        get
        {
            return stamina;
        }
    }

    public int Endurance
    {
        set
        {
            endurance = value;
        }
        get
        {
            return endurance;
        }
    }


    public int Strenght
    {
        set
        {
            strenght = value;
        }
        get
        {
            return strenght;
        }
    }
    #endregion




}
