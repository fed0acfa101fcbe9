using UnityEngine;

/* Filename: EnemyScript.cs
 * 
 * Rudimentary Finite State Machine (FSM) for enemy behaviour. 
 * 
 * The following states are included: 
 *      public enum EnemyState{Init,Idle,Find,Chase,Attack,Flee,Dead};
 * 
 * Initialize and find player = Init (run once when level is started)
 * Idle = when any enemy can actively patrol
 * Find = idle until player is near then run chase
 * Chase = hunts down the player
 * Attack = melee combat until player is either dead og run away
 * Flee = used by ranged enemies to reposition them selves to a safe place
 * Dead = this is the last state enemy will hold
 */

public class EnemyBehaviour : MonoBehaviour
{
    public enum EnemyState
    {
        Init, Idle, Find, Chase, Attack, Flee, Dead
    };

    //Holds all variables for the enemys current state
    public EnemyState currentState;

    //Holds the player game object
    public GameObject playerReference;

    // Use this for initialization
    void Start()
    {
        // Any subclass that defines its own Start hides this one, so currentState stays at its
        // default, which is Init, the first enum value.
        currentState = EnemyState.Init;
    }

    /*
     * Update decides what state the enemy shoud be in:
     */
    public virtual void Update()
    {
        // Only one state handler runs per frame, so a change of state takes effect on the next
        // Update.
        switch (currentState)
        {
            case EnemyState.Init:
                Debug.Log("***Init***");
                //enemy will hold a refrence to the player 
                playerReference = GameObject.Find("Player");
                currentState = EnemyState.Idle;
                break;
            case EnemyState.Idle:

                Idle();

                break;
            case EnemyState.Find:

                Find();

                break;
            case EnemyState.Chase:

                Chase();

                break;
            case EnemyState.Attack:

                Attack();

                break;
            case EnemyState.Flee:

                Flee();

                break;
            case EnemyState.Dead:

                Dead();

                break;
        }
    }


    //States:
    
    public virtual void Idle()
    {

    }

    public virtual void Find()
    {

    }

    public virtual void Chase()
    {

    }

    public virtual void Attack()
    {

    }

    public virtual void Flee()
    {

    }

    public virtual void Dead()
    {

    }
}
