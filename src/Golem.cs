using UnityEngine;
/* Filename: Golem.cs
 * 
 * Goleme is an endless enemie script
 */

public class Golem : EnemyBehaviour 
{
    
    //Timers & states
    private bool _hasSpottedPlayer;
    /// <summary>
    /// The range flags are only updated by Chase, so Attack acts on whatever Chase last found.
    /// </summary>
    private bool _inHorizontalRange;
    private bool _inVerticalRange;
    private bool _inAttackRange;

    //Speed of walk cycle
    public float _chaseSpeed;
    bool faceingLeft = true;
    
    //Animation
    private Animator _anim;

    void Start()
    {
        _anim = GetComponent<Animator>();
    }

    //Look for player
    public override void Idle()
    {
        Debug.Log("***Idle***");
        currentState = EnemyState.Find;
    }

    //Find player
    public override void Find()
    {
        Debug.Log("***Find***");
        currentState = EnemyState.Chase;
    }
    
    //Move Tords Player
    public override void Chase()
    {        
        InVerticalRange();
        InHorizontalRange();
        TurnToPlayer();
        if (_inHorizontalRange && _inVerticalRange)
        {
            _inAttackRange = true;
            currentState = EnemyState.Attack;
        }
        else
        {
            _inAttackRange = false;
        }
        //Send Enable Message for animation
        _anim.SetBool("inRange", _inAttackRange);
    }

    void TurnToPlayer()
    {
        if (playerReference.transform.position.x < this.transform.position.x)
        {
            if (!faceingLeft)
            {
                Turn();
                faceingLeft = true;
            }
        }
        else if (playerReference.transform.position.x > this.transform.position.x)
        {
            if (faceingLeft)
            {
                
                Turn();
                faceingLeft = false;
            }
        }
    }

    void Turn()
    {
        this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z * -1);
    }





    //Initiate Attack 
    public override void Attack()
    {

        Debug.Log("**Attack**");

        _anim.SetBool("inRange", _inAttackRange);
        _anim.SetBool("CanAttack", true);

        // Fractional normalized time gives the progress through the current loop of the clip; near
        // its end CanAttack is cleared.
        if (Mathf.Clamp01(_anim.GetCurrentAnimatorStateInfo(0).normalizedTime % 1) > 0.95f)
        {
            _anim.SetBool("CanAttack", false);
        }
        //Return to chase
        currentState = EnemyState.Chase;

    }

    private void InVerticalRange()
    {
        // Each frame the golem steps _chaseSpeed / 60 units, so speed 3 gives 0.05, a step that is
        // frame-rate dependent.
        float distChaseSpeed = 60f;
        
        // The 0.025 dead zone keeps the golem from jittering around the player's z position.
        if(playerReference.transform.position.z-0.025f > this.transform.position.z)
        {
            _inVerticalRange = false;
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + (_chaseSpeed/distChaseSpeed));
        }
        else if(playerReference.transform.position.z+0.025f < this.transform.position.z)
        {
            {
                _inVerticalRange = false;
                this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - (_chaseSpeed / distChaseSpeed));
            }
        }
        else{_inVerticalRange = true;}

        /*Human players are not always able to hit a locked Z-vaxis so in order to trigger an attack the bean enemy will move
         * forawds or backwards on the map until he is in the same Zvaxis as the player (gives the player a chance if he moves away)
        */
    }
    private void InHorizontalRange()
    {
        float distChaseSpeed = 60f;
        // Outside a 0.25 z band the horizontal flag keeps its old value and no x movement happens,
        // so the golem lines up on z first.
        if(playerReference.transform.position.z - this.transform.position.z > 0.25f || playerReference.transform.position.z - this.transform.position.z < -0.25f)
        {
            return;//If its not in vertical aligment it can jump to the next column
        }
        // The golem stops within 1.2 units of the player on x, which counts as horizontal range.
        if (playerReference.transform.position.x + 1.2f < this.transform.position.x)
        {
            _inHorizontalRange = false;
            this.transform.position = new Vector3(this.transform.position.x - (_chaseSpeed / distChaseSpeed), this.transform.position.y, transform.position.z);
        }
        else if (playerReference.transform.position.x - 1.2f > this.transform.position.x)
        {
            _inHorizontalRange = false;
            this.transform.position = new Vector3(transform.position.x + (_chaseSpeed / distChaseSpeed), this.transform.position.y, transform.position.z);
        }
        else { _inHorizontalRange = true; }
    }
}
