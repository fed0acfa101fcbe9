/*
 * Runs the player in a fight stage: walking and three attacks from the axes and buttons, damage to
 * overlapping trigger colliders during attack animations, and the ending on a win or a death.
 * Update allows movement and combat only while StaticManager reports neither a death nor a won
 * level. On the first frame either flag is seen, it plays sounds, turns off the collider and
 * physics, and starts EndStage, which fades out and loads the next scene. _deadCheck keeps that
 * ending from running twice.
 */
using UnityEngine;
using System.Collections;
/* Filename: PlayerControlls.cs
 * Player character makes use of custom keymapped inputs for 360 Controller and keyboard
 * as well as animations and third person movement
 */

public class PlayerControlls : MonoBehaviour {

    public float playerMovementSpeed;
    private AudioSource audio;
    private Animator _anim;
    public AudioClip deathSfx;
    public AudioClip victorySFX;
    public AudioClip defeatSFX;

    //States in settings
    private bool _deadCheck;
    /// <summary>
    /// Set when a hit lands and cleared only when some trigger collider exits. OnTriggerStay runs
    /// every physics step, so this makes one swing deal damage once to a target it stays
    /// overlapping.
    /// </summary>
    private bool fakeCD;
    private bool _faceingForwards = true;

    void Start()
    {
        audio = this.GetComponent<AudioSource>();
        _anim = GetComponent<Animator>();
    }

    private void Update()
    {
        
        
        if(!StaticManager.playerDead)
        {
            if(!StaticManager.levelWon)
            {
                Movement();
                Combat();
            }
        }
        else if(!_deadCheck)
        {
            // Disabling the capsule collider and making the Rigidbody kinematic takes the player
            // out of collisions and physics pushes after death.
            Debug.Log("You died");
            audio.PlayOneShot(deathSfx, StaticManager.volume);
            audio.PlayOneShot(defeatSFX, StaticManager.volume);
            _anim.SetBool("haveDied", true);
            StartCoroutine(EndStage(false));
            this.GetComponent<CapsuleCollider>().enabled = false;
            this.GetComponent<Rigidbody>().isKinematic = true;
            _deadCheck = true;
        }

        // This check also runs after the death branch in the same frame. If death and the win are
        // both flagged on one frame, _deadCheck is already set, so the stage ends as a loss.
        if(StaticManager.levelWon && !_deadCheck)
        {
            audio.PlayOneShot(victorySFX, StaticManager.volume);
            ResetAllAnimations();
            this.GetComponent<CapsuleCollider>().enabled = false;
            this.GetComponent<Rigidbody>().isKinematic = true;
            
            StartCoroutine(EndStage(true));
            // A win grants one level and one stat point. levelWon stays true until EndStage clears
            // it, but _deadCheck keeps this block from running again.
            StaticManager.statLevel++;
            StaticManager.statpoints++;
            _deadCheck = true; 
        }
    }

    void ResetAllAnimations()
    {
        _anim.SetBool("isWalking", false);
        _anim.ResetTrigger("useChop");
        _anim.ResetTrigger("useSlash");
        _anim.ResetTrigger("useThrust");
        _anim.ResetTrigger("gotHit");
    }

    IEnumerator EndStage(bool result)
    {
        yield return new WaitForSeconds(1.5f);
        // Needs a scene object named _GM that carries AlphaFade. The fade starts 1.5 s after the
        // ending, and the scene changes 3 s after that.
        GameObject.Find("_GM").GetComponent<AlphaFade>().BeginFade(1, result);
        yield return new WaitForSeconds(3);
        

        // levelWon is static, so it is cleared here; otherwise the next stage would start already
        // won.
        StaticManager.levelWon = false;
        if (result)
        {
            Application.LoadLevel(StaticManager.rewardScene);
        }
        else if(!result)
        {
            Application.LoadLevel(StaticManager.mapScene);
        }
        
    }

    void Combat()
    {
        // Only one attack trigger is set per frame, in the priority slash, thrust, chop. Releasing
        // the button resets that trigger, which drops a press the animator has not consumed yet.
        if (Input.GetButtonDown("360_A") || Input.GetKeyDown(KeyCode.Q))
        {
            _anim.SetTrigger("useSlash");
        }
        else if (Input.GetButtonDown("360_B")|| Input.GetKeyDown(KeyCode.W))
        {
            _anim.SetTrigger("useThrust");
        }
        else if (Input.GetButtonDown("360_X")|| Input.GetKeyDown(KeyCode.E))
        {
            _anim.SetTrigger("useChop");
        }

        if (Input.GetButtonUp("360_A")|| Input.GetKeyUp(KeyCode.Q))
        {
            _anim.ResetTrigger("useSlash");
        }
        
        if (Input.GetButtonUp("360_B")|| Input.GetKeyUp(KeyCode.W))
        {
            _anim.ResetTrigger("useThrust");
        }
        
        if (Input.GetButtonUp("360_X")|| Input.GetKeyUp(KeyCode.E))
        {
            _anim.ResetTrigger("useChop");
        }
    }

    void OnTriggerStay(Collider col)
    {
        // Damage depends on which attack state is playing on layer 0, and it fires only past 75%
        // of that state's normalized time.
        if (_anim.GetCurrentAnimatorStateInfo(0).IsName("player_slash"))
        {
            if (_anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.75f && !fakeCD)
            {
                col.SendMessage("ToggleGotHit", CalculateDmg(2));
                fakeCD = true;
            }
        }
        else if (_anim.GetCurrentAnimatorStateInfo(0).IsName("player_thrust"))
        {
            if (_anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.75f && !fakeCD)
            {
                col.SendMessage("ToggleGotHit", CalculateDmg(1));
                fakeCD = true;
            }
        }
        else if (_anim.GetCurrentAnimatorStateInfo(0).IsName("player_chop"))
        {
            if (_anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.75f && !fakeCD)
            {
                col.SendMessage("ToggleGotHit", CalculateDmg(3));
                fakeCD = true;
            }
        }

    }
    float CalculateDmg(float baseDmg)
    {
        // With statLevel 2 and statStrength 3, a slash deals (2 + 3) * 2 = 10, a thrust 5 and a
        // chop 15.
        return (StaticManager.statLevel + StaticManager.statStrength) * baseDmg;
    }


    private void OnTriggerExit(Collider col)
    {
        fakeCD = false;
    }



    void Movement()
    {
        float horizontalValue = Input.GetAxis("Horizontal");
        // The axes are swapped: negated Vertical drives local X and Horizontal drives local Z. The
        // 0.15 dead zone only gates the animation and facing; the translation below uses the raw
        // values. Horizontal is tested first, so diagonal input sets the facing.
        float verticalValue = Input.GetAxis("Vertical") * (-1);
        
        //Animations

        if(horizontalValue > 0.15f)
        {
            Debug.Log("Front");
            _anim.SetBool("isWalking", true);
            if(!_faceingForwards)
            {
                TurnPlayerModel();
                _faceingForwards = true;
            }
        }
        else if(horizontalValue < -0.15f)
        {
            Debug.Log("Back");
            _anim.SetBool("isWalking", true);
            if(_faceingForwards)
            {
                TurnPlayerModel();
                _faceingForwards = false;
            }
        }
        else if(verticalValue < -0.15f)
        {
            Debug.Log("Up");
            _anim.SetBool("isWalking", true);
        }
        else if(verticalValue > 0.15f)
        {
            Debug.Log("Down");
            _anim.SetBool("isWalking", true);
        }
        else
        {
            _anim.SetBool("isWalking", false);
        }
       

        //Movement
        this.gameObject.transform.Translate(verticalValue * Time.deltaTime * playerMovementSpeed, 0, 0);
        this.gameObject.transform.Translate(0, 0, horizontalValue * Time.deltaTime * playerMovementSpeed);
    }

    void TurnPlayerModel()
    {
        // Negating the local Z scale mirrors the model. _faceingForwards records the current
        // direction so the flip happens once per change.
        this.transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z * -1);
    }
}
