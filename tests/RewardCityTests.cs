/*
 * Checks the reward scene's chest pick and granted rewards, and the city's panels, Odin's quest
 * and the healer. The chosen chest is found by its z of -4.15, and reward rolls are varied by
 * reseeding Random before reloading the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardCityTests
{
    /// <summary>
    /// Chest object names; exactly one of them sits at z -4.15 as the pick.
    /// </summary>
    static readonly string[] chests = { "ChestOne", "ChestTwo", "ChestThree" };

    static bool Shown(string name)
    {
        return Play.Get<Graphic>(name).enabled;
    }

    [Fact]
    public void OneChestOpensItsRewardIsGrantedAndSubmitReturnsToTheMap()
    {
        Play.Scene(StaticManager.rewardScene);
        // The reward text lists experience, gold and potions separated by blank lines and already
        // matches StaticManager after the load, so the grant happens when the scene loads.
        string chosen = chests.Single(c => Play.At(c).z == -4.15f);
        Assert.Equal(StaticManager.experience + "\n\n" + StaticManager.gold + "\n\n" + StaticManager.healingPots, Play.Get<Text>("RewardText").text);
        // No chest animates before 1.9 s; by 2.1 s only the chosen one has its Start flag, and its
        // particles begin about a second later.
        Play.Run("wait 1.9");
        Assert.DoesNotContain(chests, c => Play.Get<Animator>(c).GetBool("Start"));
        Play.Run("wait 0.2");
        Assert.Equal(new[] { chosen }, chests.Where(c => Play.Get<Animator>(c).GetBool("Start")));
        Assert.False(Play.Get<ParticleSystem>(chosen).isPlaying);
        Play.Run("wait 1");
        Assert.Equal(new[] { chosen }, chests.Where(c => Play.Get<ParticleSystem>(c).isPlaying));

        // Submit returns to the map after a delay: still the reward scene at 0.1 s, the map by 1.3
        // s.
        Play.Run("hold Submit\nwait 0.1");
        Assert.Equal(StaticManager.rewardScene, Application.loadedLevel);
        Play.Run("wait 1.2");
        Assert.Equal(StaticManager.mapScene, Application.loadedLevel);
    }

    [Fact]
    public void RewardsFollowTheKillsAndTheRolls()
    {
        HashSet<string> potions = new HashSet<string>();
        HashSet<string> picked = new HashSet<string>();
        Play.Scene(StaticManager.rewardScene);
        // Sixty seeds on the same scene, each reload starting from gold 7, no experience and one
        // potion. The bounds are five kills' worth of 50 to 75 experience and 25 to 50 gold, and
        // the stored totals must equal the shown amounts plus those start values.
        for (int seed = 0; seed < 60; seed++)
        {
            StaticManager.gold = 7;
            StaticManager.experience = 0;
            StaticManager.healingPots = 1;
            Random.InitState(seed);
            Engine.Load(StaticManager.rewardScene);
            string[] shown = Play.Get<Text>("RewardText").text.Split("\n\n");
            Assert.InRange(int.Parse(shown[0]), 5 * 50, 5 * 75);
            Assert.InRange(int.Parse(shown[1]), 5 * 25, 5 * 50);
            Assert.Equal((int.Parse(shown[0]), 7 + int.Parse(shown[1]), 1 + int.Parse(shown[2])), (StaticManager.experience, StaticManager.gold, StaticManager.healingPots));
            potions.Add(shown[2]);
            picked.Add(chests.Single(c => Play.At(c).z == -4.15f));
        }
        // Across the seeds, potion counts of 0, 1 and 2 all turn up, and every chest gets picked
        // at least once.
        Assert.Equal(new[] { "0", "1", "2" }, potions.OrderBy(p => p));
        Assert.Equal(3, picked.Count);

        // With no kills, experience and gold are both 0; only the first six characters are
        // compared, leaving the potion roll free.
        StaticManager.enemiesDefetedLast = 0;
        Engine.Load(StaticManager.rewardScene);
        Assert.Equal("0\n\n0\n\n", Play.Get<Text>("RewardText").text.Substring(0, 6));
    }

    [Fact]
    public void CityPanelsOpenAndCloseAndOdinGivesHisQuestOnce()
    {
        Play.Scene(StaticManager.cityScene);
        Play.Run("wait 0.1");
        Assert.True(Shown("ShopSign"));
        Assert.False(Shown("BackBtn"));
        // Accepting the quest sets questCounter to 1 and hides Odin's eye and button; they stay
        // hidden on a later visit.
        Play.Run("click City VisitOdin\nwait 0.1");
        Assert.True(Shown("OdinPanel") && Shown("OdinMsg") && Shown("OdinEye") && Shown("OdinBtn") && Shown("BackBtn"));
        Assert.StartsWith("As you enter the great hall", Play.Get<Text>("OdinMsg").text);
        Play.Run("click Odin AcceptQuest\nwait 0.1");
        Assert.Equal(1, StaticManager.questCounter);
        Assert.False(Shown("OdinEye") || Shown("OdinBtn"));
        Assert.StartsWith("Odin has now left the room.", Play.Get<Text>("OdinMsg").text);
        Play.Run("click City UniversalBack\nclick City VisitOdin\nwait 0.1");
        Assert.False(Shown("OdinEye") || Shown("OdinBtn"));

        string[] panels = { "OdinPanel", "OdinMsg", "HealerPanel", "HealingMsg", "HealerBtn", "SmithPanel", "SmithMsg", "BarPanel", "BarMsg", "BackBtn" };
        // Visiting several places in a row leaves all their panels up and the health bar at its
        // show marker; one UniversalBack hides every panel and returns the bar.
        Play.Run("click City VisitHealer\nclick City VisitSmith\nclick City VisitBar");
        Assert.All(panels, p => Assert.True(Shown(p)));
        Assert.Equal(Play.At("HealthShow"), Play.At("HealthBar"));
        Play.Run("click City UniversalBack");
        Assert.All(panels, p => Assert.False(Shown(p)));
        Assert.Equal(Play.At("HealthHide"), Play.At("HealthBar"));

        // ExitMenu reaches the map after a delay between 0.2 and 0.4 s.
        Play.Run("click City ExitMenu\nwait 0.2");
        Assert.Equal(StaticManager.cityScene, Application.loadedLevel);
        Play.Run("wait 0.2");
        Assert.Equal(StaticManager.mapScene, Application.loadedLevel);
    }

    [Fact]
    public void TheHealerSellsAFullHealForMoreThanAHundredGold()
    {
        // gold and health are set before reloading so the city reads them on load. Exactly 100
        // gold is refused; with 150, a full heal to 100 costs 100 and leaves 50.
        Play.Scene(StaticManager.cityScene);
        StaticManager.gold = 100;
        StaticManager.healthpoints = 40;
        Engine.Load(StaticManager.cityScene);
        Play.Run("click City VisitHealer\nclick HealthBar BuyHealing\nwait 0.1");
        Assert.Contains("You do not have enough gold!", Debug.lines);
        Assert.Equal((100, 40), (StaticManager.gold, StaticManager.healthpoints));
        Assert.Equal("Health 40", Play.Get<Text>("HealthText").text);

        StaticManager.gold = 150;
        Play.Run("click HealthBar BuyHealing\nwait 0.1");
        Assert.Equal((50, 100), (StaticManager.gold, StaticManager.healthpoints));
        Assert.Equal("Health 100", Play.Get<Text>("HealthText").text);

        // Hurt in a fight after entering at full health: the current health counts, not the saved.
        Play.Scene(StaticManager.fightScene);
        StaticManager.gold = 150;
        // In the fight the Charger touch lowers current health; the purchase still costs 100 and
        // fills health to 100.
        Play.Run("wait 1\ntouch Player Charger\nwait 0.5\nclick Player BuyHealing\nwait 0.1");
        Assert.Equal((50, "Health 100"), (StaticManager.gold, Play.Get<Text>("HealthText").text));
    }
}
