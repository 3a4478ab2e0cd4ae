/*
 * Runs each level through Program.Build and Engine's frames and checks the GUI lines a frame
 * returns, reading and setting game fields through components found in the live level. Start loads
 * a level and runs its first frame, which calls every Start. Click finds a button drawn in a frame
 * by its label and runs a frame clicked just inside it. Most expected rectangles are worked from
 * the 800 by 600 default screen, which Dispose restores along with the sound pause and quit flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests share the stand-in's static state one at a time.
public class GameTests : IDisposable {

    /// <summary>
    /// Load calls Builder, so each test instance sets it before any level is started.
    /// </summary>
    public GameTests() {
        Engine.Builder = Program.Build;
    }

    public void Dispose() {
        (Screen.width, Screen.height, AudioListener.pause, Engine.QuitAsked) = (800, 600, false, false);
    }

    /// <summary>
    /// Returns the first live component of that type in the current level, or null if there is
    /// none.
    /// </summary>
    private static T Find<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));

    private static List<string> Start(string level) {
        Engine.Load(level);
        return Engine.Frame();
    }

    // Clicks inside the button that the frame drew with this label.
    private static List<string> Click(List<string> frame, string label) {
        // Reads the rectangle after the colon, as in "Button Resume: 250, 380, 300, 30"; Single
        // throws unless exactly one button bears that label.
        float[] r = frame.Single(l => l.StartsWith("Button " + label + ":")).Split(':')[1].Split(',').Select(float.Parse).ToArray();
        // The click lands one unit in from the top-left corner, which is inside any button wider
        // and taller than one.
        return Engine.Frame(KeyCode.None, r[0] + 1, r[1] + 1);
    }

    private static bool[] TouchShown() {
        TouchController touch = Find<TouchController>();
        return new[] { touch.GetZone(0).shown, touch.GetZone(1).shown, touch.GetZone(2).shown, touch.GetZone(3).shown, touch.GetStick(0).shown };
    }

    [Fact]
    public void SplashImageIsCentredAtItsOwnSize() {
        // The image is centred: (800 - 320) / 2 = 240 and (600 - 240) / 2 = 180.
        Assert.Contains("DrawTexture imageToDisplay: 240, 180, 320, 240", Start("Splash"));
    }

    [Fact]
    public void MainMenuAsksForAnAdAndPlayNowLoadsClassic() {
        List<string> menu = Start("Mainmenu");
        Assert.Contains("SimpleAPI: ShowAd", menu);
        Click(menu, "Play Now");
        Assert.Equal("Classic", Engine.Level);
    }

    [Fact]
    public void HudShowsScoreKillsAndRedOverlayForHpLost() {
        Start("Classic");
        (Find<GameManager>().Score, Find<GameManager>().Killed, Find<DamageManager>().HP) = (120, 7, 60);
        List<string> hud = Engine.Frame();
        Assert.Contains("Label 120: 120, 31, 150, 30", hud);
        Assert.Contains("Label 7: 120, 81, 150, 30", hud);
        // The red group's height of 30 is 75 scaled by the 40 of 100 HP lost.
        Assert.Contains("BeginGroup: 180, 30, 75, 30", hud);
    }

    [Fact]
    public void EscapePausesResumePlaysAndMainMenuLeaves() {
        Start("Classic");
        Engine.Frame(KeyCode.Escape);
        List<string> paused = Engine.Frame();
        Assert.Contains("Label Paused: 0, 300, 800, 30", paused);
        Assert.Equal(0, Time.timeScale);
        Click(paused, "Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("DrawTexture large_counter: 20, 20, 150, 90", Engine.Frame());
        Engine.Frame(KeyCode.Escape);
        Click(Engine.Frame(), "Main Menu");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Mainmenu", Engine.Level);
    }

    [Fact]
    public void NoHpShowsGameOverWhoseButtonsLoadLevels() {
        Start("Classic");
        Find<DamageManager>().HP = 0;
        List<string> over = Engine.Frame();
        Assert.Contains("Label Game Over: 0, 300, 800, 30", over);
        Assert.Contains("SimpleAPI: ShowAd", over);
        GameUI first = Find<GameUI>();
        Click(over, "Restart");
        Assert.Equal("Classic", Engine.Level);
        // Restart reloaded the level, so every object in it is new.
        Assert.NotSame(first, Find<GameUI>());
        // The fresh level starts at 100 HP, so it is emptied again to reach the game over buttons.
        Find<DamageManager>().HP = 0;
        Click(Engine.Frame(), "Main Menu");
        Assert.Equal("Mainmenu", Engine.Level);
    }

    [Fact]
    public void PlayerSetupHandsCockpitCamerasToFlightViewSkippingEmptySlots() {
        Start("Classic");
        // The null slot between the two cockpit cameras is skipped.
        Assert.Equal(new[] { "FrontCamera", "RearCamera" }, Find<FlightView>().Cameras.Select(c => c.name));
    }

    [Fact]
    public void AmmoShowsCountReloadProgressOrNothingForInfiniteAmmo() {
        Assert.Contains("Label 30: 710, 560, 50, 30", Start("Classic"));
        (Find<WeaponLauncher>().Ammo, Find<WeaponLauncher>().ReloadingProcess) = (0, 0.35f);
        // With 35% of the reload still to go, 65% is shown.
        Assert.Contains("Label Reloading 65%: 680, 560, 100, 30", Engine.Frame());
        Find<WeaponController>().CurrentWeapon = 1;
        // Weapon 1 is the laser with infinite ammo, so neither the ammo count's rectangle nor the
        // reload label's rectangle appears.
        Assert.DoesNotContain(Engine.Frame(), l => l.EndsWith("560, 50, 30") || l.EndsWith("560, 100, 30"));
    }

    [Fact]
    public void SoundButtonLabelNamesTheNextClick() {
        Click(Start("Mainmenu"), "Sound Off");
        Assert.True(AudioListener.pause);
        // The button is centred: (800 - 300) / 2 = 250.
        Assert.Contains("Button Sound On: 250, 380, 300, 30", Engine.Frame());
        Start("Classic");
        Engine.Frame(KeyCode.Escape);
        Click(Engine.Frame(), "Sound On");
        Assert.False(AudioListener.pause);
        Assert.Contains("Button Sound Off: 250, 380, 300, 30", Engine.Frame());
    }

    [Fact]
    public void ButtonsDoubleOnScreensWiderThan800() {
        Screen.width = 1024;
        // Above 800 wide, the button's width and height double to 600 and 60, and (1024 - 600) / 2
        // = 212.
        Assert.Contains("Button Play Now: 212, 300, 600, 60", Start("Mainmenu"));
        Start("Classic");
        Engine.Frame(KeyCode.Escape);
        Assert.Contains("Button Resume: 212, 380, 600, 60", Engine.Frame());
    }

    [Fact]
    public void EscapeOnMainMenuQuits() {
        Start("Mainmenu");
        Engine.Frame(KeyCode.Escape);
        Assert.True(Engine.QuitAsked);
    }

    [Fact]
    public void TouchZonesAndPlayerAreActiveOnlyInPlay() {
        Start("Classic");
        Assert.All(TouchShown(), Assert.True);
        Assert.True(Find<PlayerController>().Active);
        Engine.Frame(KeyCode.Escape);
        Engine.Frame();
        Assert.All(TouchShown(), Assert.False);
        Assert.False(Find<PlayerController>().Active);
        // Mode is set straight back to ZONE_ZONE before HP runs out, so the hidden controls
        // checked below come from the game over screen, not from the pause.
        Find<GameUI>().Mode = GameUI.ZONE_ZONE;
        Engine.Frame();
        Find<DamageManager>().HP = 0;
        Engine.Frame();
        Assert.All(TouchShown(), Assert.False);
        Assert.False(Find<PlayerController>().Active);
    }
}
