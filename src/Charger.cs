using UnityEngine;

/* Filename: Charger.cs
 * Charger is able to chase down its target until it hits a specified range infront of spawn location,
 * it deals damage by colliding with the player character.
 */
public class Charger : EnemyBehaviour {

    //Movement Variables
    private float _runSpeed = 5;
    private float _velocity;

    //States and Timers
    private bool _hitPlayer;
    private bool _hitByPlayer;
    /// <summary>
    /// Counted in frames, not seconds, because Find decrements it once per Update.
    /// </summary>
    private float _reactionTime = 50f;
    private bool _isDead;

    //Healthpoints
    public float healthPoints = 35f;

    //Left and Right-most positions Charger is allowed to travel
    private float _leftPosX = -10f;
    /// <summary>
    /// The charge is clamped between these x bounds; reaching one turns the charger and sends it
    /// back to Find.
    /// </summary>
    private float _rightPosX = 10f;

    //Animation variables
    private Animator _anim;

    //AUDIO
    public AudioClip deathSFX;
    public AudioClip hurtSFX;
    private AudioSource audio;
    private bool _playOnce;

    void Start()
    {
        audio = this.GetComponent<AudioSource>();
        _anim = GetComponent<Animator>();
        _velocity = _runSpeed;
        
    }

    //Overide-functions

    //FSM functions

    /* Idle():
     * Charger idles for seton on his spawn-point
     */
    public override void Idle()
    {
        Debug.Log("***Idle***");
        currentState = EnemyState.Find;
    }

    /* Find():
     * Charger waits a set amount of seconds (reition time) to allow player to approach
     */
    public override void Find()
    {
        Debug.Log("***Find***");
        // After each wait the next one is reset to 51 to 99 frames, because the int Random.Range
        // excludes its upper bound.
        if (_reactionTime < 0)
        {
            _reactionTime = 50;
            _reactionTime += Random.Range(1, 50);
            currentState = EnemyState.Chase;
        }
        else { _reactionTime--; }
    }

    /* Charge up the alley:
     * Charger charges towards player after he wakes up and self caused damage by proximity collision
     */ 
    public override void Chase()
    {
        Debug.Log("***Chase***");
        // Chase only lines the charger up with the player's z position and moves to Attack on the
        // same frame.
        this.transform.position = new Vector3(transform.position.x, transform.position.y, playerReference.transform.position.z);

        //Set State
        currentState = EnemyState.Attack;
    }

    /* Attack():
     * Charger runs fowards until it hits a wall ( set distance away from its spawn - point).
     * If it hits the player it reverses direction and enters that into the setteled run - direction.
     */
    public override void Attack()
    {
        Debug.Log("**Attack**");

        //If Charger has not hit from a collision with player
        if (!_hitPlayer)
        {

            //if charger has traveled to far left it turns arround and searches
            if (this.transform.position.x < _leftPosX)
            {
                TurnArround();
                // Snaps back onto the bound so the next charge does not start out of range and
                // turn again straight away.
                this.transform.position = new Vector3(_leftPosX, transform.position.y, transform.position.z);
                currentState = EnemyState.Find;
            }
            //if charger has traveled to far right it turns arround and search
            else if (this.transform.position.x > _rightPosX)
            {
                TurnArround();
                this.transform.position = new Vector3(_rightPosX, transform.position.y, transform.position.z);
                currentState = EnemyState.Find;
            }
            //else it keeps charging
            else if (!_hitByPlayer)
            {
                // Translates along local z, so the run direction comes from the sign of _velocity,
                // which TurnArround flips.
                this.transform.Translate(0, 0, _velocity * Time.deltaTime);
            }
            else
            {
                currentState = EnemyState.Flee;
                _hitByPlayer = false;
            }
        }
        //If charger has hit the player with a collider 
        else
        {
            Debug.Log("Player takes damage!!!! AUCH");
            // Damage is dealt once per collision, because _hitPlayer is cleared right after
            // turning around.
            playerReference.SendMessage("TakeDamage", 15);
            TurnArround();
            _hitPlayer = false;
        }

        //Check if sound is playing
        if(!audio.isPlaying)
        {
            // The run sound is restarted with a random pitch whenever it stops, for as long as the
            // charger stays in Attack.
            audio.pitch = UnityEngine.Random.Range(0.8f, 1.1f);
            audio.volume = StaticManager.volume;
            audio.Play();
        }
    }

    /* Flee():
     * Charger is hit by player action
     */
    public override void Flee()
    {
        Debug.Log("***Flee***");
        // Flee only runs for one frame: it faces the charger toward the player and returns to
        // Attack, or goes to Dead at zero health.
        if(healthPoints > 0)
        {
            //make charger face torwards player
            if(this.transform.localScale.z > 0)
            {
                TurnArround();
            }
            //Revert to attack after animation has ended
            currentState = EnemyState.Attack;
        }
        else { currentState = EnemyState.Dead; }
    }
    /* Dead():
     * Runs death script for enemy charger
     */
    public override void Dead()
    {
        Debug.Log("***Dead***");
        this.transform.Translate(0, 0, _velocity * Time.deltaTime);
        // The slide slows by 2.5% each frame, and the collider is switched off once the speed is
        // within 0.1 of zero.
        _velocity *= 0.975f;

        //Animation
        //set char class to dead
        _isDead = true;
        _anim.SetBool("isDead", _isDead);
        
        //disable the collider once the charger has nearly stopped
        if(_velocity < 0.1f && _velocity > -0.1f)
        {
            this.GetComponent<BoxCollider>().enabled = false;
        }
        //Revert to dead state to avoid it going to attack from flee
        currentState = EnemyState.Dead;
        // Dead runs every frame, so _playOnce keeps the death sound from retriggering.
        if(!_playOnce)
        {
            audio.Stop();
            audio.PlayOneShot(deathSFX, StaticManager.volume);
            _playOnce = true;
        }
        // Set every frame while dead, so the level stays won until EndStage clears it.
        StaticManager.levelWon = true;
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Player")
        {
            _hitPlayer = true;
        }
    }

    /// <summary>
    /// Called by name through SendMessage from PlayerControlls.OnTriggerStay.
    /// </summary>
    void ToggleGotHit(float dmg)
    {
        _hitByPlayer = true;
        healthPoints -= dmg;
        audio.PlayOneShot(hurtSFX, StaticManager.volume);
        Debug.Log("Charger revieved " + dmg + " in damage.\n Remaining healthpoins: " + healthPoints);
    }

    void TurnArround()
    {
        _velocity *= -1;
        this.transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z * -1);
    }
}
