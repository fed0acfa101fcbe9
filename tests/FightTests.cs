/*
 * Drives the fight scene through the stub engine and checks the game's rules by their visible
 * results: movement and facing, when swings land and how much they take, how the charger and golem
 * move and attack, the health display and its zones, and what a win or a death leads to. Each test
 * loads the scene with Play.Scene, then runs newline-separated scripts of hold, release, axis,
 * touch, part and wait steps through Play.Run. After each script it reads positions, animator
 * flags, texts, sounds and StaticManager fields. StaticManager values are read after scene changes
 * to check what carries over.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
    static Transform Place(string name)
    {
        return GameObject.Find(name).transform;
    }

    /// <summary>
    /// Single throws when _GM draws that texture more than once or not at all, so a missing fade
    /// fails the test.
    /// </summary>
    static float FadeAlpha(string texture)
    {
        return GUI.drawn.Single(d => d.owner.name == "_GM" && d.image.name == texture).color.a;
    }

    // The charger at 1 health, hit by a chop: it dies.
    static void KillCharger()
    {
        Play.Get<Charger>("Charger").healthPoints = 1;
        Play.Run("touch Player Charger\nhold E\nwait 1.5\npart Player Charger\nrelease E");
    }

    [Fact]
    public void PlayerWalksTurnsAndMovesAlongTheDepthLane()
    {
        Play.Scene(StaticManager.fightScene);
        Transform player = Place("Player");
        Animator animator = Play.Get<Animator>("Player");
        // Facing is read from the sign of localScale.z: 1 after moving right and -1 after moving
        // left.
        Play.Run("axis Horizontal 1\nwait 1");
        Assert.Equal(2, player.position.x, 0.01f);
        Assert.True(animator.GetBool("isWalking"));
        Assert.Equal(1, player.localScale.z);
        Play.Run("axis Horizontal -1\nwait 0.5");
        Assert.Equal(-0.5f, player.position.x, 0.01f);
        Assert.Equal(-1, player.localScale.z);
        Play.Run("axis Horizontal 0\naxis Vertical 1\nwait 1");
        Assert.Equal(5, player.position.z, 0.01f);
        Play.Run("axis Vertical 0\nwait 0.1");
        Assert.False(animator.GetBool("isWalking"));
    }

    [Fact]
    public void SwingsPastThreeQuartersHitOnceUntilTheyPart()
    {
        Play.Scene(StaticManager.fightScene);
        Charger charger = Play.Get<Charger>("Charger");
        Animator animator = Play.Get<Animator>("Player");
        // At 0.7 s the chop is playing but health is still 35; by 0.8 s the hit has landed for (1
        // + 1) * 3 = 6, leaving 29, with one hurt sound.
        Play.Run("touch Player Charger\nhold E\nwait 0.7");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("player_chop"));
        Assert.Equal(35, charger.healthPoints);
        Play.Run("wait 0.1");
        Assert.Equal(35 - (1 + 1) * 3, charger.healthPoints);
        Assert.Equal(1, Play.Sounds("charger_hurt"));
        // A full Q swing while still touching takes nothing, and only after parting and touching
        // again does Q land 2 * 2 = 4, taking 29 to 25.
        Play.Run("release E\nhold Q\nwait 1");
        Assert.Equal(29, charger.healthPoints);
        Play.Run("release Q\npart Player Charger\ntouch Player Charger\nhold Q\nwait 0.8");
        Assert.Equal(29 - 2 * 2, charger.healthPoints);
        // With level and strength raised, the thrust takes 5, so 25 becomes 20. A swing that
        // touches only the wall logs its message and leaves the charger at 20.
        StaticManager.statLevel = 2;
        StaticManager.statStrength = 3;
        Play.Run("release Q\nwait 0.3\npart Player Charger\ntouch Player Charger\nhold W\nwait 0.8");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("player_thrust"));
        Assert.Equal(25 - 5, charger.healthPoints);

        Play.Run("release W\nwait 0.3\npart Player Charger\ntouch Player Wall\nhold Q\nwait 1");
        Assert.Contains("You hit the wall", Debug.lines);
        Assert.Equal(20, charger.healthPoints);
    }

    [Fact]
    public void ChargerWaitsLinesUpChargesAndTurnsAtTheBound()
    {
        Play.Scene(StaticManager.fightScene);
        Transform charger = Place("Charger");
        // Input does not move the charger in the first 0.8 s. By 1.4 s it has moved to z = 2 and
        // started charging along x, playing the charge sound at volume 0.5.
        Play.Run("axis Vertical 1\nwait 0.4\naxis Vertical 0\nwait 0.4");
        Assert.Equal(new Vector3(5, 0, 0), charger.position);
        Play.Run("wait 0.6");
        Assert.Equal(2, charger.position.z, 0.01f);
        Assert.True(charger.position.x > 5.5f);
        Assert.Contains("Sound charge at volume 0.5", Debug.lines);
        // The charge stops at x = 10, where the charger turns to -1 and holds still for at least
        // 0.5 s before heading back toward lower x.
        Play.Run("wait 0.6");
        Assert.Equal(new Vector3(10, 0, 2), charger.position);
        Assert.Equal(-1, charger.localScale.z);
        Play.Run("wait 0.5");
        Assert.Equal(new Vector3(10, 0, 2), charger.position);
        Play.Run("wait 2");
        Assert.True(charger.position.x < 10);
    }

    [Fact]
    public void ChargerHurtsThePlayerItRunsIntoOnceAndTurns()
    {
        Play.Scene(StaticManager.fightScene);
        Play.Run("wait 1\ntouch Player Charger\nwait 0.5");
        Assert.Equal("Health 85", Play.Get<Text>("HealthText").text);
        Assert.Equal(-1, Place("Charger").localScale.z);
        Play.Run("wait 0.5");
        Assert.Equal("Health 85", Play.Get<Text>("HealthText").text);
    }

    [Fact]
    public void ChargerTurnsAwayWhenHitAndDiesAtZeroHealth()
    {
        Play.Scene(StaticManager.fightScene);
        Charger charger = Play.Get<Charger>("Charger");
        Transform place = Place("Charger");
        Play.Run("wait 1.2");
        Assert.Equal(1, place.localScale.z);
        // ToggleGotHit with 6 takes 35 to 29 and turns the charger from 1 to -1, and it moves
        // toward lower x.
        charger.SendMessage("ToggleGotHit", 6f);
        Play.Run("wait 0.1");
        float x = place.position.x;
        Play.Run("wait 0.2");
        Assert.Equal(29, charger.healthPoints);
        Assert.Equal(-1, place.localScale.z);
        Assert.True(place.position.x < x);
        Assert.False(StaticManager.levelWon);

        // 29 more brings health to exactly 0, which wins the level and sets isDead at once. The
        // collider goes off within the next 3 s, while the charger moves more than 0.5 toward
        // lower x.
        charger.SendMessage("ToggleGotHit", 29f);
        Play.Run("wait 0.1");
        Assert.True(StaticManager.levelWon);
        Assert.True(Play.Get<Animator>("Charger").GetBool("isDead"));
        Assert.True(Play.Get<BoxCollider>("Charger").enabled);
        x = place.position.x;
        Play.Run("wait 3");
        Assert.False(Play.Get<BoxCollider>("Charger").enabled);
        Assert.Equal(1, Play.Sounds("charger_death"));
        Assert.True(place.position.x < x - 0.5f);
    }

    [Fact]
    public void GolemLinesUpOnZThenXFacesThePlayerAndAttacks()
    {
        Play.Scene(StaticManager.fightScene);
        Transform golem = Place("Golem");
        Animator animator = Play.Get<Animator>("Golem");
        Play.Run("wait 0.5");
        // The golem closes on z first with x held at 8: after 0.5 s z is 2 - 0.05 * 27 = 0.65, and
        // by 1.5 s z is at 0 and x has started to fall.
        Assert.Equal(8, golem.position.x);
        Assert.Equal(2 - 0.05f * 27, golem.position.z, 0.01f);
        Play.Run("wait 1");
        Assert.Equal(0, golem.position.z, 0.03f);
        Assert.True(golem.position.x < 8);
        Assert.False(animator.GetBool("inRange"));
        Play.Run("wait 2.5");
        // It stops 1.2 short of -3, at about x = -1.8.
        Assert.Equal(-3 + 1.2f, golem.position.x, 0.06f);
        Assert.True(animator.GetBool("inRange") && animator.GetBool("CanAttack"));
        Assert.Equal(1, golem.localScale.z);
        Play.Run("axis Horizontal 1\nwait 1");
        Assert.Equal(-1, golem.localScale.z);
    }

    [Fact]
    public void HealthShowsDamageZonesCooldownAndDeath()
    {
        Play.Scene(StaticManager.fightScene);
        Text text = Play.Get<Text>("HealthText");
        Image bar = Play.Get<Image>("HealthBar");
        Play.Run("wait 0.1");
        Assert.Equal("Health 100", text.text);
        Assert.Equal((0f, 1f), (bar.color.r, bar.color.g));
        // 15 damage leaves 85, so the bar fills to 85 / 100 = 0.85. A lethal 150 shows Health 0
        // and a red bar, (1, 0) against the green (0, 1) of full health.
        GameObject.Find("Player").SendMessage("TakeDamage", 15);
        Play.Run("wait 2");
        Assert.Equal("Health 85", text.text);
        Assert.Equal(0.85f, bar.fillAmount, 0.01f);
        Assert.Equal(1, Play.Sounds("player_hurt"));
        Assert.True(Play.Get<Animator>("Player").GetBool("gotHit"));

        // 1.1 s on the Damage object costs 3 more, and 12 s on the Health object refills to
        // exactly 100.
        Play.Run("touch Player Damage\nwait 1.1\npart Player Damage");
        Assert.Equal("Health 82", text.text);
        Play.Run("touch Player Health\nwait 12\npart Player Health");
        Assert.Equal("Health 100", text.text);

        GameObject.Find("Player").SendMessage("TakeDamage", 150);
        Play.Run("wait 0.1");
        Assert.Equal("Health 0", text.text);
        Assert.Equal((1f, 0f), (bar.color.r, bar.color.g));
        Assert.True(StaticManager.playerDead);
        Assert.Equal(1, Play.Sounds("player_hurt"));
    }

    [Fact]
    public void AWinLevelsUpKeepsHealthAndLoadsTheReward()
    {
        Play.Scene(StaticManager.fightScene);
        KillCharger();
        Assert.Equal(1, Play.Sounds("victory"));
        Assert.Equal((2, 1), (StaticManager.statLevel, StaticManager.statpoints));
        // The win fade starts fully transparent and is visible 1.5 s later. After 3 s more the
        // reward scene is loaded, levelWon is cleared and level 2 remains.
        Assert.Equal(0, FadeAlpha("fade_win"));
        Play.Run("wait 1.5");
        Assert.True(FadeAlpha("fade_win") > 0);
        Assert.Equal(85, StaticManager.healthpoints);
        Play.Run("wait 3");
        Assert.Equal(StaticManager.rewardScene, Application.loadedLevel);
        Assert.False(StaticManager.levelWon);
        Assert.Equal(2, StaticManager.statLevel);
    }

    [Fact]
    public void ADeathFadesOnTheLossTextureBackToTheMapAndTheNextFightRevives()
    {
        Play.Scene(StaticManager.fightScene);
        GameObject.Find("Player").SendMessage("TakeDamage", 100);
        Play.Run("wait 0.1");
        // Multiplying the two counts checks both in one line: for counts of zero or more, the
        // product is 1 only when each sound played once.
        Assert.Equal(1, Play.Sounds("player_death") * Play.Sounds("defeat"));
        Assert.False(Play.Get<CapsuleCollider>("Player").enabled);
        Play.Run("wait 2");
        Assert.True(FadeAlpha("fade_loss") > 0);
        Play.Run("wait 2.5");
        // After the loss fade the map is loaded with health back at 100, but playerDead stays set
        // until the next fight is entered from the map.
        Assert.Equal(StaticManager.mapScene, Application.loadedLevel);
        Assert.Equal(100, StaticManager.healthpoints);
        Assert.True(StaticManager.playerDead);

        Play.Run("touch PlayerIcon Helheimen\nhold Submit\nwait 0.5");
        Assert.Equal(StaticManager.fightScene, Application.loadedLevel);
        Assert.False(StaticManager.playerDead);
        Assert.Equal("Health 100", Play.Get<Text>("HealthText").text);
    }

    [Fact]
    public void EachFightPicksOneOfFourBackdropsWithItsFloor()
    {
        HashSet<string> seen = new HashSet<string>();
        Play.Scene(StaticManager.fightScene);
        // Seeding before each reload gives every pass its own draw. The floor must share the
        // backdrop's prefix, as swamp_backdrop with swamp_floor, and all four backdrops must
        // appear across seeds 0 to 39.
        for (int seed = 0; seed < 40; seed++)
        {
            Random.InitState(seed);
            Engine.Load(StaticManager.fightScene);
            string backdrop = Play.Get<Image>("Backdrop").sprite.name;
            Assert.Equal(backdrop.Replace("_backdrop", "_floor"), Play.Get<Renderer>("Floor").material.name);
            seen.Add(backdrop);
        }
        Assert.Equal(new[] { "desert_backdrop", "forest_backdrop", "highland_backdrop", "swamp_backdrop" }, seen.OrderBy(s => s));
    }
}
