/*
 * Calling WarriorClass sets the inherited name, description and stats to warrior values.
 */
using UnityEngine;

public class BaseWarriorClass : BaseCharacterClass
{
    public void WarriorClass()
    {
        CharacterClassName = "Warrior";
        CharacterClassDescription = "A strong hero adept at melee combat.";
        
        Stamina = 10;
        Endurance = 10;
        Strenght = 10;
    }
}
