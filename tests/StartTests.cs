/*
 * Checks that the splash cycles its frames, fades through its overlay and then loads the menu, and
 * that BaseWarriorClass fields stay empty until WarriorClass fills them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashStepsThroughItsFramesThenLoadsTheMenu()
    {
        // The texture changes between 0.5 and 1 s; the fade overlay is clear at 1 s, has alpha
        // above zero by 1.9 s, and the menu is loaded by 3 s.
        Play.Scene(StaticManager.splashScene);
        Material screen = Play.Get<Renderer>("Splash").material;
        Play.Run("wait 0.5");
        string early = screen.mainTexture.name;
        Play.Run("wait 0.5");
        Assert.NotEqual(early, screen.mainTexture.name);
        Assert.Equal(0, GUI.drawn.Single(d => d.owner.name == "_GM").color.a);
        Play.Run("wait 0.9");
        Assert.Equal(StaticManager.splashScene, Application.loadedLevel);
        Assert.True(GUI.drawn.Single(d => d.owner.name == "_GM").color.a > 0);
        Play.Run("wait 1.1");
        Assert.Equal(StaticManager.menuScene, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Menu"));

        // Fewer than 101 frames: the fade starts at the last one.
        Play.Scene(StaticManager.splashScene);
        // numberOfFrames is changed after the scene loads, and the menu must then arrive by 1.5 s.
        Play.Get<splash>("Splash").numberOfFrames = 50;
        Play.Run("wait 1.5");
        Assert.Equal(StaticManager.menuScene, Application.loadedLevel);
    }

    [Fact]
    public void WarriorClassFillsItsNameDescriptionAndStats()
    {
        BaseWarriorClass warrior = new BaseWarriorClass();
        // A new warrior has no name and all three stats at zero; WarriorClass sets each stat to
        // 10.
        Assert.Null(warrior.CharacterClassName);
        Assert.Equal(0, warrior.Stamina + warrior.Endurance + warrior.Strenght);
        warrior.WarriorClass();
        Assert.Equal("Warrior", warrior.CharacterClassName);
        Assert.Equal("A strong hero adept at melee combat.", warrior.CharacterClassDescription);
        Assert.Equal(new[] { 10, 10, 10 }, new[] { warrior.Stamina, warrior.Endurance, warrior.Strenght });
    }
}
