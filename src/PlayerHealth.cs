/*
 * Tracks the player's health in a stage and draws it each frame as text and a colored fill. It
 * starts from StaticManager.healthpoints and is capped at 100 plus five per stamina point. Damage
 * arrives through TakeDamage messages and from trigger zones named Damage or Health, which move
 * health by one point per cooldown period. Health at or below zero sets StaticManager.playerDead,
 * and on a won level the current value is written back for the next stage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/* Filename: PlayerHealth.cs
 */

public class PlayerHealth : MonoBehaviour {

    //DONT CHANGE THIS TO 0
    private int maxHealth;

    //CurrenHealth acts as accumulator in the droppergame
    private int currentHealth;

    //Sound & animation
    private AudioSource audio;
    private Animator anim;
    public AudioClip takedmgSFX;

    //UI values
    public Text healthText;
    public Image visualHealth;
    
    public ParticleSystem healingFX;

    //Use for testing:
    public float coolDown;

    private bool onCD;
    private int CurrentHealth
    {
        get
        {
            return currentHealth;
        }
        set
        {
            currentHealth = value;
        }
    }

    void Start()
    {
        // Stamina 4 gives 100 + 4 * 5 = 120, the same formula StatControll uses when a stamina
        // point is spent.
        maxHealth = 100+StaticManager.statStamina*5;
        audio = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        currentHealth = StaticManager.healthpoints; //Collects healthpoints from last map: 
        onCD = false;
    }

    void Update()
    {             
        //Handle visuals
        HandleHealth();
        if (currentHealth <= 0)
        {
            StaticManager.playerDead = true;
        }

        if (StaticManager.levelWon)
        {
            StaticManager.healthpoints = currentHealth;
        }
    }

    void BuyHealing()
    {
        // Needs strictly more than 100 gold, so exactly 100 is refused.
        if (StaticManager.gold > 100 && currentHealth != maxHealth)
        {
            StaticManager.gold -= 100;

            currentHealth = maxHealth;
            StaticManager.healthpoints = maxHealth;
        }
        else
        {
            Debug.Log("You do not have enough gold!");
        }
    }

    void TakeDamage(int dmg)
    {
        CurrentHealth -= dmg;
        // Health is clamped at 0. The hurt sound and animation play only when the hit leaves
        // health at or above zero.
        if (currentHealth < 0)
        {
            CurrentHealth = 0;
        }
        else
        {
            audio.PlayOneShot(takedmgSFX, StaticManager.volume);
            anim.SetTrigger("gotHit");
        }
    }

    void HandleHealth()
    {
        healthText.text = "Health "+currentHealth;
        float scale = MapValues(currentHealth,0, maxHealth, 0, 1);
        // Lerp moves the fill part of the way to the target each frame, so the bar eases toward it
        // instead of jumping.
        visualHealth.fillAmount = Mathf.Lerp(visualHealth.fillAmount, scale, Time.deltaTime * 2.0f);
        if (currentHealth > maxHealth/2)
        {
            // Above half health, red falls from 255 to 0 as health rises; at or below half, green
            // rises from 0 to 255. With max 100 and health 75, red = (75 - 50) * (0 - 255) / 50 +
            // 255 = 127.5, and the byte cast gives 127.
            visualHealth.color = new Color32((byte)MapValues(currentHealth, maxHealth/2, maxHealth, 255, 0), 255, 0, 255);
        }
        else
        {
            visualHealth.color = new Color32(255, (byte)MapValues(currentHealth, 0, maxHealth/2, 0, 255), 0, 255);
        }
    }

    IEnumerator CoolDownDmg()
    {
        onCD = true;
        yield return new WaitForSeconds(coolDown);
        onCD = false;
    }

    IEnumerator HealPlayer(int hp)
    {
        healingFX.Play();
        //Play FX for 0.5 sec
        yield return new WaitForSeconds(0.5f);
        //UpdateNumbers
        if(currentHealth + hp > maxHealth)
        { currentHealth = maxHealth; }
        else
        {
            currentHealth += hp;
        }
        yield return new WaitForSeconds(0.8f);
        healingFX.Stop();
    }

    void OnTriggerStay(Collider other)
    {
        if (other.name == "Damage")
        {
            // Both zones share onCD, so together they change health by at most one point per
            // coolDown seconds.
            if (!onCD && currentHealth>0)
            {
                StartCoroutine(CoolDownDmg());
                CurrentHealth--;
            }
        }
        if (other.name == "Health")
        {
            if(!onCD && currentHealth < maxHealth)
            {
                StartCoroutine(CoolDownDmg());
                CurrentHealth ++;
            }
        }
    }
    float MapValues(float x, float inMin, float inMax, float outMin, float outMax)
    {
        // Linear remap from the input range to the output range: MapValues(60, 0, 120, 0, 1) gives
        // 0.5.
        return (x - inMin) * (outMax - outMin) / (inMax - inMin) + outMin;
    }


}
