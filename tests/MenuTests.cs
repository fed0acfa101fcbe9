/*
 * Checks the main menu scene: the load panel slide with its camera eye move, the new game and exit
 * buttons, the eye following the mouse, resolution and volume options, the fight music fade and
 * the drawn cursor. Each test rebuilds its scene through Play.Scene and reads positions, audio
 * volumes, GUI draw records and Debug lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuSlidesAwayWithTheChosenHolderAndBack()
    {
        // Load moves the eye within 0.1 s while the buttons wait; by 0.5 s the buttons are sinking
        // and the scroll sits at -200. After about 1.5 s both have moved 1000 down, buttons from 0
        // to -1000 and scroll from -200 to -1200, with LoadHolder riding on the scroll and
        // CreditsHolder left at -200.
        Play.Scene(StaticManager.menuScene);
        Transform eye = GameObject.Find("Eye").transform;
        Play.Run("wait 0.1\nclick Menu LoadBtn\nwait 0.1");
        Assert.True(eye.position.z > 200);
        Assert.Equal(0, Play.At("Buttons").y, 2);
        Play.Run("wait 0.3");
        Assert.True(Play.At("Buttons").y < -100);
        Assert.Equal(-200, Play.At("Scroll").y, 2);
        Play.Run("wait 1");
        Assert.Equal(600, eye.position.z, 5f);
        Assert.Equal(-1000, Play.At("Buttons").y, 5f);
        Assert.Equal(-1200, Play.At("Scroll").y, 5f);
        Assert.Equal(Play.At("Scroll").y, Play.At("LoadHolder").y, 5f);
        Assert.Equal(-200, Play.At("CreditsHolder").y);
        Assert.Contains("Sound click at volume 0.5", Debug.lines);
        Assert.Contains("Sound scroll at volume 0.5", Debug.lines);

        // Back starts the scroll rising while the eye holds at z 600; after 1.6 s the eye is at
        // 100 and the buttons and LoadHolder are home.
        Play.Run("click Menu BackBtn\nwait 0.1");
        Assert.True(Play.At("Scroll").y > -1100);
        Assert.Equal(600, eye.position.z, 5f);
        Play.Run("wait 1.5");
        Assert.Equal(100, eye.position.z, 5f);
        Assert.Equal(0, Play.At("Buttons").y, 5f);
        Assert.Equal(-200, Play.At("LoadHolder").y, 5f);
    }

    [Fact]
    public void NewFadesToTheMapAndExitQuits()
    {
        Play.Scene(StaticManager.menuScene);
        // After New, the click sound and the music both use the set volume 0.4, and the map loads
        // between 0.2 and 0.4 s.
        StaticManager.volume = 0.4f;
        Play.Run("click Menu NewBtn\nwait 0.2");
        Assert.Equal(StaticManager.menuScene, Application.loadedLevel);
        Assert.Equal("Sound clickbom at volume 0.4", Debug.lines.Last(l => l.StartsWith("Sound")));
        Assert.Equal(0.4f, Play.Get<AudioSource>("Music").volume);
        Play.Run("wait 0.2");
        Assert.Equal(StaticManager.mapScene, Application.loadedLevel);

        Play.Scene(StaticManager.menuScene);
        // Exit is observed through the text Play.Run returns.
        Assert.Equal("The game has quit.", Play.Run("click Menu ExitBtn"));
    }

    [Fact]
    public void EyeLooksAtTheMouseLessItsOffset()
    {
        Play.Scene(StaticManager.menuScene);
        // The expected look direction is the mouse less the offset (780, 470), here (220, 130, 0),
        // minus the eye's position and then normalised; it is compared with the eye's rotated
        // forward axis to three decimals.
        Play.Run("mouse 1000 600\nwait 0.1");
        Transform eye = GameObject.Find("Eye").transform;
        Vector3 look = eye.rotation * new Vector3(0, 0, 1);
        Vector3 toMouse = new Vector3(1000 - 780, 600 - 470, 0) - eye.position;
        float length = (float)System.Math.Sqrt(toMouse.x * toMouse.x + toMouse.y * toMouse.y + toMouse.z * toMouse.z);
        Assert.Equal(toMouse.x / length, look.x, 3);
        Assert.Equal(toMouse.y / length, look.y, 3);
        Assert.Equal(toMouse.z / length, look.z, 3);
    }

    [Fact]
    public void ResolutionsKeepFullScreenAndTheVolumeReachesTheMusic()
    {
        Play.Scene(StaticManager.menuScene);
        // Each resolution button keeps fullScreen as it is, false here: 1600 by 900, 1360 by 768,
        // then 1280 by 720.
        Screen.fullScreen = false;
        Play.Run("click Options BigRes");
        Assert.Equal((1600, 900, false), (Screen.width, Screen.height, Screen.fullScreen));
        Play.Run("click Options MedRes");
        Assert.Equal((1360, 768), (Screen.width, Screen.height));
        Play.Run("click Options SmaRes");
        Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));

        // The volume set in the options survives the load into the map, where the music picks it
        // up within 0.1 s.
        Play.Run("click Options SetVolume 0.2\nclick Menu NewBtn\nwait 0.5");
        Assert.Equal(0.2f, StaticManager.volume);
        Assert.Equal(StaticManager.mapScene, Application.loadedLevel);
        Play.Run("wait 0.1");
        Assert.Equal(0.2f, Play.Get<AudioSource>("Music").volume);
    }

    [Fact]
    public void FightMusicFadesInThenOutAtTheEnd()
    {
        // Fight music rises to 0.125 by 1 s and 0.25 by 3 s; a hundred damage kills the player,
        // and a second later the music is back down to 0.125.
        Play.Scene(StaticManager.fightScene);
        AudioSource music = Play.Get<AudioSource>("Music");
        Play.Run("wait 1");
        Assert.Equal(0.125f, music.volume, 0.01f);
        Play.Run("wait 2");
        Assert.Equal(0.25f, music.volume, 0.01f);
        GameObject.Find("Player").SendMessage("TakeDamage", 100);
        Play.Run("wait 1");
        Assert.True(StaticManager.playerDead);
        Assert.Equal(0.125f, music.volume, 0.01f);
    }

    [Fact]
    public void CursorDrawsItsTextureAtTheMouse()
    {
        // The system cursor is hidden and a 32 by 32 texture is drawn at the mouse, y 880 for
        // mouse y 200 because the drawn y axis runs opposite to the mouse's; hover, click and
        // normal swap only the texture.
        Play.Scene(StaticManager.menuScene);
        Play.Run("mouse 300 200\nwait 0.1");
        Assert.False(Cursor.visible);
        var drawn = GUI.drawn.Single(d => d.owner.name == "Cursor");
        Assert.Equal("cursor_normal", drawn.image.name);
        Assert.Equal((300f, 880f, 32f, 32f), (drawn.position.x, drawn.position.y, drawn.position.width, drawn.position.height));
        Play.Run("click Cursor MouseHover\nwait 0.1");
        Assert.Equal("cursor_hover", GUI.drawn.Single(d => d.owner.name == "Cursor").image.name);
        Play.Run("click Cursor MouseClick\nwait 0.1");
        Assert.Equal("cursor_pressed", GUI.drawn.Single(d => d.owner.name == "Cursor").image.name);
        Play.Run("click Cursor MouseNormal\nwait 0.1");
        Assert.Equal("cursor_normal", GUI.drawn.Single(d => d.owner.name == "Cursor").image.name);
    }

    [Fact]
    public void OnTheMapTheCursorShowsOnlyWithTheInGameMenu()
    {
        // On the map no cursor is drawn until Escape opens the in-game menu.
        Play.Scene(StaticManager.mapScene);
        Play.Run("wait 0.1");
        Assert.DoesNotContain(GUI.drawn, d => d.owner.name == "Cursor");
        Play.Run("hold Escape\nwait 0.1");
        Assert.Contains(GUI.drawn, d => d.owner.name == "Cursor" && d.image.name == "cursor_normal");
    }
}
