/*
 * Runs an end-of-battle reward screen. Start picks one of three chests at random, moves it forward
 * to z -4.15 and starts StartRewarding. That coroutine grants the reward at once, waits
 * chestTimer, sets the chest Animator's "Start" bool, then waits half that time and plays the
 * chest's particles. Rewards scale with StaticManager.enemiesDefetedLast and are added to the
 * StaticManager totals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardMaster : MonoBehaviour
{

    public ParticleSystem chestOneParticles, chestTwoParticles, chestThreeParticles;
    public GameObject chestOne, chestTwo, chestThree;
    public Text rewardText;
    public float chestTimer;
    private int roll;
    private Animator anim;

	// Use this for initialization
	void Start ()
    {
        // Random.Range with ints excludes the upper bound, so roll is 1, 2 or 3.
        roll = Random.Range(1, 4);

        switch (roll)
        {
            case 1:
                // anim must be assigned here because StartRewarding uses it. Roll is always 1 to
                // 3, so one case always matches.
                anim = chestOne.GetComponent<Animator>();
                chestOne.transform.position = new Vector3(chestOne.transform.position.x, chestOne.transform.position.y, -4.15f);
                break;
            case 2:
                anim = chestTwo.GetComponent<Animator>();
                chestTwo.transform.position = new Vector3(chestTwo.transform.position.x, chestTwo.transform.position.y, -4.15f);
                break;
            case 3:
                anim = chestThree.GetComponent<Animator>();
                chestThree.transform.position = new Vector3(chestThree.transform.position.x, chestThree.transform.position.y, -4.15f);
                break;
        }


        StartCoroutine(StartRewarding(roll));
	}

    IEnumerator StartRewarding(int ran)
    {
        // The reward is applied before any waiting, so it counts even if the scene is left during
        // the animation.
        CalculateReward();

        yield return new WaitForSeconds(chestTimer);

        anim.SetBool("Start", true);
        
        yield return new WaitForSeconds(chestTimer / 2);

        switch (ran)
        {
            
            case 1:
                chestOneParticles.Play();
                break;
            case 2:
                chestTwoParticles.Play();
                break;
            case 3:
                chestThreeParticles.Play();
                break;
        }
    }

    void CalculateReward()
    {
        // 25 gold per kill * random from 1 to 2
        // 50 xp per kill * random from 1 to 1.5

        int potionRoll = Random.Range(1, 11);
        // Float Random.Range includes both ends. For example, 4 enemies with a roll of 1.5 gives
        // 100 × 1.5 = 150 gold, and 0 enemies gives 0.
        int goldRoll = Mathf.RoundToInt((StaticManager.enemiesDefetedLast * 25) * Random.Range(1f, 2f));
        int xpRoll = Mathf.RoundToInt((StaticManager.enemiesDefetedLast * 50) * Random.Range(1f, 1.5f));

        RewardPlayer(potionRoll, goldRoll, xpRoll);
    }

    void RewardPlayer(int potRoll, int goldRoll, int xp)
    {
        int potNum = 0;

        // potRoll is 1 to 10. A 10 gives two potions (1 in 10), 7 to 9 give one (3 in 10), and
        // anything lower gives none.
        if (potRoll == 10)
        {
            StaticManager.healingPots += 2;
            potNum += 2;
        }
        else if (potRoll >= 7)
        {
            StaticManager.healingPots += 1;
            potNum++;
        }

        StaticManager.gold += goldRoll;
        StaticManager.experience += xp;

        // Shows xp, gold and potions, separated by blank lines, for example "75\n\n40\n\n1".
        rewardText.text = xp + "\n\n" + goldRoll + "\n\n" + potNum;
    }
}
