/*
 * Drives the map scene through scripted input and checks the player icon's movement, the distance
 * counter, place hovers and their scene changes, the in-game menu, the character sheet, quest log
 * and inventory panels, device-dependent prompts, the gold counter and footsteps. Each test starts
 * from Play.Scene, which puts StaticManager's public statics back to their first values and seeds
 * Random with 1, so StaticManager state set in one test does not carry into the next. Commands go
 * through Play.Run one line at a time, and results are read from scene objects by name or from
 * StaticManager.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests
{
    /// <summary>
    /// Reads the text of the named object's Text component; used for the distance counter and the
    /// panel labels.
    /// </summary>
    static string Says(string name)
    {
        return Play.Get<Text>(name).text;
    }

    [Fact]
    public void IconTravelsWithTheAxesAndCountsKilometres()
    {
        Play.Scene(StaticManager.mapScene);
        // One second of full right input must leave the icon at x -40 and the counter at 1 km.
        Play.Run("axis Horizontal 1\nwait 1");
        Assert.Equal(-40, Play.At("PlayerIcon").x, 0.01f);
        Assert.Equal("1 km", Says("Distance"));
        // Horizontal is released before Vertical is pressed, so this second move is purely
        // vertical and only y changes, to -10.
        Play.Run("axis Horizontal 0\naxis Vertical -1\nwait 1\naxis Vertical 0");
        Assert.Equal(-10, Play.At("PlayerIcon").y, 0.01f);

        // With the in-game menu open, another second of input must move nothing: x stays -40 and
        // the counter stays at 1 km.
        Play.Run("hold Escape\nwait 0.1\naxis Horizontal 1\nwait 1");
        Assert.Equal(-40, Play.At("PlayerIcon").x, 0.01f);
        Assert.Equal("1 km", Says("Distance"));
    }

    [Fact]
    public void ASavedMapPositionIsRestored()
    {
        Play.Scene(StaticManager.mapScene);
        // mapPos is set after the first load and the scene is then loaded again, so the icon's
        // start must come from the saved value.
        StaticManager.mapPos = new Vector3(30, 20, 0);
        Engine.Load(StaticManager.mapScene);
        Assert.Equal(new Vector3(30, 20, 0), Play.At("PlayerIcon"));
    }

    [Fact]
    public void AsgardShowsItsHoverAndHintThenLeadsToTheCity()
    {
        Play.Scene(StaticManager.mapScene);
        Image asgard = Play.Get<Image>("Asgard");
        Text hint = Play.Get<Text>("HintText");
        // The hint stays hidden until the icon overlaps Asgard; touching swaps in the hover sprite
        // and shows both the hint text and its image, and parting reverses both.
        Assert.False(hint.enabled);
        Play.Run("touch PlayerIcon Asgard");
        Assert.Equal("Asgard_hover", asgard.sprite.name);
        Assert.True(hint.enabled && Play.Get<Image>("HintImage").enabled);
        Play.Run("part PlayerIcon Asgard");
        Assert.Equal("Asgard_normal", asgard.sprite.name);
        Assert.False(hint.enabled);

        // Half a second of movement first takes the icon off its start, so the mapPos check shows
        // the position was saved on Submit. The enter sound plays at the reset volume 0.5, and the
        // city loads only after a delay: still the map 0.1 s after Submit, the city by 0.4 s.
        Play.Run("axis Horizontal 1\nwait 0.5\naxis Horizontal 0\ntouch PlayerIcon Asgard\nhold Submit\nwait 0.1");
        Assert.Equal(Play.At("PlayerIcon"), StaticManager.mapPos);
        Assert.Contains("Sound enter at volume 0.5", Debug.lines);
        Assert.Equal(StaticManager.mapScene, Application.loadedLevel);
        Play.Run("wait 0.3");
        Assert.Equal(StaticManager.cityScene, Application.loadedLevel);
    }

    [Fact]
    public void EveryOtherPlaceAnswersByItsOwnNameAndLeadsToTheFight()
    {
        // Play.Scene runs inside the loop, so each place starts on a freshly built map with reset
        // statics; each hover sprite is named after the place plus _hover, and Submit must reach
        // the fight within 0.5 s.
        foreach (string place in new[] { "Bifrost", "Yggdrasil", "Mimesbrønn", "Urdarbrønnen", "Helheimen", "Midgardsormen" })
        {
            Play.Scene(StaticManager.mapScene);
            Play.Run("touch PlayerIcon " + place);
            Assert.Equal(place + "_hover", Play.Get<Image>(place).sprite.name);
            Play.Run("hold Submit\nwait 0.5");
            Assert.Equal(StaticManager.fightScene, Application.loadedLevel);
        }
    }

    [Fact]
    public void SubmitDoesNothingWhileTheInGameMenuIsOpen()
    {
        Play.Scene(StaticManager.mapScene);
        // With the menu open, Submit over Bifrost neither changes scene nor saves the icon's
        // position, so mapPos stays at zero.
        Play.Run("hold Escape\nwait 0.1\ntouch PlayerIcon Bifrost\nhold Submit\nwait 1");
        Assert.Equal(StaticManager.mapScene, Application.loadedLevel);
        Assert.Equal(new Vector3(0, 0, 0), StaticManager.mapPos);
    }

    [Fact]
    public void EscapeOpensAndClosesTheInGameMenu()
    {
        Play.Scene(StaticManager.mapScene);
        // Opening the menu sets inGameMenuActive, stops icon movement, shows the faded background
        // and moves the menu onto its show marker.
        Play.Run("hold Escape\nwait 0.5");
        Assert.True(StaticManager.inGameMenuActive);
        Assert.False(StaticManager.iconMove);
        Assert.True(Play.Get<Image>("FadedBG").enabled);
        Assert.Equal(Play.At("InGameMenuShowPos"), Play.At("InGameMenu"));
        // Escape is released before the second press; that press closes the menu and restores all
        // four of those states.
        Play.Run("release Escape\nwait 0.1\nhold Escape\nwait 0.1\nrelease Escape");
        Assert.False(StaticManager.inGameMenuActive);
        Assert.True(StaticManager.iconMove);
        Assert.False(Play.Get<Image>("FadedBG").enabled);
        Assert.Equal(Play.At("InGameMenuHidePos"), Play.At("InGameMenu"));

        // The menu's volume control writes StaticManager.volume directly, and its exit button
        // loads the main menu within 0.1 s.
        Play.Run("click InGameMenu SetVolume 0.3");
        Assert.Equal(0.3f, StaticManager.volume);
        Play.Run("click InGameMenu ExitBtn\nwait 0.1");
        Assert.Equal(StaticManager.menuScene, Application.loadedLevel);
    }

    [Fact]
    public void CharacterSheetSpendsOnePointAPressAndHidesOnMoving()
    {
        Play.Scene(StaticManager.mapScene);
        // Three points to spend; W toggles the sheet and its label at once, while the slide to x
        // -300 takes about a second.
        StaticManager.statpoints = 3;
        Play.Run("hold W\nwait 0.1\nrelease W");
        Assert.Equal("Hide character", Says("BText"));
        Play.Run("wait 1");
        Assert.Equal(-300, Play.At("CharacterSheet").x, 1f);
        // The stat text is matched exactly, tabs and blank lines included, and ends with the
        // unspent points in brackets while any remain.
        Assert.Equal("level\t1\n\nstrength\t\t=\t1\nstamina\t\t=\t0\nendurance\t\t=\t0\n\nnew point\t\t(3)", Says("StatText"));
        Assert.True(Play.Get<Image>("StrengthIcon").enabled);

        // Alpha1 held for 0.3 s still spends a single point. After one strength and one stamina
        // press: strength 2, stamina 1, health 105, and one of the three points left.
        Play.Run("hold Alpha1\nwait 0.3\nrelease Alpha1\nwait 0.1\nhold Alpha2\nwait 0.1\nrelease Alpha2\nwait 0.1");
        Assert.Equal((2, 1, 105, 1), (StaticManager.statStrength, StaticManager.statStamina, StaticManager.healthpoints, StaticManager.statpoints));
        // Spending the last point turns off the strength prompt and drops the new point line from
        // the stat text.
        Play.Run("hold Alpha3\nwait 0.1\nrelease Alpha3\nwait 0.1");
        Assert.Equal((1, 0), (StaticManager.statEndurance, StaticManager.statpoints));
        Assert.False(Play.Get<Image>("StrengthIcon").enabled);
        Assert.DoesNotContain("new point", Says("StatText"));

        // Vertical movement hides an open sheet, sliding it back to x -600.
        Play.Run("axis Vertical 1\nwait 1");
        Assert.Equal("Show character", Says("BText"));
        Assert.Equal(-600, Play.At("CharacterSheet").x, 1f);
    }

    [Fact]
    public void QuestLogSlidesAndFollowsTheQuestCounter()
    {
        Play.Scene(StaticManager.mapScene);
        // A 0.1 s wait lets the labels fill in; raising questCounter to 1 later must change the
        // quest text within the next 0.1 s.
        Play.Run("wait 0.1");
        Assert.Equal("Show quest log", Says("XText"));
        Assert.Contains("You have been summoned by Odin", Says("QuestText"));
        // E toggles the quest log, which slides to x 300.
        Play.Run("hold E\nwait 0.1\nrelease E\nwait 1");
        Assert.Equal("Hide quest log", Says("XText"));
        Assert.Equal(300, Play.At("QuestLog").x, 1f);
        StaticManager.questCounter = 1;
        Play.Run("wait 0.1");
        Assert.Contains("Search for Odins stolen eye in Midgard", Says("QuestText"));
    }

    [Fact]
    public void InventorySlidesInAndOut()
    {
        Play.Scene(StaticManager.mapScene);
        // R toggles the inventory along y: -300 when shown, back to -600 when hidden.
        Play.Run("hold R\nwait 0.1\nrelease R\nwait 1");
        Assert.Equal("Hide inventory", Says("YText"));
        Assert.Equal(-300, Play.At("Inventory").y, 1f);
        Play.Run("hold R\nwait 0.1\nrelease R\nwait 1");
        Assert.Equal("Show inventory", Says("YText"));
        Assert.Equal(-600, Play.At("Inventory").y, 1f);
    }

    [Fact]
    public void PromptsFollowTheInputDevice()
    {
        // The icon names pair by position with both sprite lists: keyboard keys first, then the
        // Xbox set once a joystick is reported.
        string[] icons = { "SubmitIcon", "CharacterIcon", "QuestIcon", "InventoryIcon", "StrengthIcon", "StaminaIcon", "EnduranceIcon" };
        Play.Scene(StaticManager.mapScene);
        Play.Run("wait 0.1");
        Assert.Equal(new[] { "key_enter", "key_w", "key_e", "key_r", "key_1", "key_2", "key_3" }, icons.Select(i => Play.Get<Image>(i).sprite.name));
        Play.Run("joystick Xbox\nwait 0.1");
        Assert.Equal(new[] { "360_a", "360_b", "360_x", "360_y", "dpad_up", "dpad_left", "dpad_right" }, icons.Select(i => Play.Get<Image>(i).sprite.name));

        // On the reward scene the Submit prompt blinks: 1.05 s in, the prompt and its text are
        // both off, and by 1.25 s the prompt is back.
        Play.Scene(StaticManager.rewardScene);
        Image prompt = Play.Get<Image>("PressBtn");
        Play.Run("wait 0.1");
        Assert.Equal("key_enter", prompt.sprite.name);
        Play.Run("joystick Xbox\nwait 1.05");
        Assert.Equal("360_a", prompt.sprite.name);
        Assert.False(prompt.enabled || Play.Get<Text>("PressTxt").enabled);
        Play.Run("wait 0.2");
        Assert.True(prompt.enabled);
    }

    [Fact]
    public void GoldCounterShowsTheGold()
    {
        Play.Scene(StaticManager.mapScene);
        // gold is set after the load, so the counter must pick up changes within 0.1 s, not only
        // on load.
        StaticManager.gold = 250;
        Play.Run("wait 0.1");
        Assert.Equal("250", Says("Gold"));
    }

    [Fact]
    public void FootstepsSoundWhileMovingButNotDeadWonOrInTheMenu()
    {
        Play.Scene(StaticManager.mapScene);
        StaticManager.volume = 0.3f;
        // Standing still plays no steps. With Random seeded by Play.Scene, one second of movement
        // must start exactly three step sounds at the set volume 0.3, with a pitch between 0.8 and
        // 1.1.
        Play.Run("wait 0.5");
        Assert.Equal(0, Play.Sounds("step"));
        Play.Run("axis Horizontal 1\nwait 1");
        Assert.Contains("Sound step at volume 0.3", Debug.lines);
        Assert.Equal(3, Play.Sounds("step"));
        Assert.InRange(Play.Get<AudioSource>("Steps").pitch, 0.8f, 1.1f);

        // Each stopper runs on a fresh map before moving: a dead player, a won level or an open
        // menu must each keep the steps silent.
        foreach (System.Action stop in new System.Action[] { () => StaticManager.playerDead = true, () => StaticManager.levelWon = true, () => Play.Run("hold Escape") })
        {
            Play.Scene(StaticManager.mapScene);
            stop();
            Play.Run("axis Horizontal 1\nwait 1");
            Assert.Equal(0, Play.Sounds("step"));
        }
    }
}
