/*
 * Drives the game through Program.Play, using the same action lines the start reads from standard
 * input, and checks scene objects, script fields and printed output. Load clears the static state
 * that outlives a scene, loads a scene and runs its first frame. Play swaps Console.Out for a
 * StringWriter so that each group of actions returns its own output. PlayerPrefs, InputManager's
 * axes and Time.timeScale are static and shared by every test, so parallel runs are switched off
 * and each test sets the prefs it relies on before loading.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the start joins it: its scenes, its frames and the player's actions.</summary>
public class GameTests
{
    /// <summary>
    /// Registered once for the class, before the first test runs, so every test finds the three
    /// scenes and the passenger resource.
    /// </summary>
    static GameTests()
    {
        Scenes.Register();
    }

    /// <summary>Loads the scene for that level with the sticks released, and runs its first frame.</summary>
    private static string Load(string scene, int level = 1)
    {
        MenuManager.LevelNo = level;
        Time.timeScale = 1;
        // InputManager keeps each axis until it is set again, and timeScale outlives scenes, so
        // without these resets a held stick or a pause left by an earlier test would carry into
        // this one.
        Play("stick Joystick0 Horizontal 0", "stick Joystick1 Up 0", "stick Joystick2 Vertical 0", "stick Touchpad0 Vertical 0");
        Application.LoadLevel(scene);
        return Play("frames 1");
    }

    /// <summary>Runs the actions and returns what they print.</summary>
    private static string Play(params string[] actions)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Array.ForEach(actions, Program.Play);
        }
        finally
        {
            // Restored even when an action throws, so a failing test does not swallow the output
            // of the tests after it.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    private static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// GameObject.Find skips inactive objects and the children of inactive parents, so this is
    /// false for a hidden panel and for everything inside it.
    /// </summary>
    private static bool Shown(string name) => GameObject.Find(name) != null;

    [Fact]
    public void LoadingScreenIsLoggedAndTheMenuLoadsAfterFiveSeconds()
    {
        Assert.Contains("LogScreen Loading", Load("Loading"));
        // The switch is checked from both sides: after 241 frames the Loading scene (index 0) is
        // still loaded, and 20 frames later Menu (index 1) is.
        Play("frames 240");
        Assert.Equal(0, Application.loadedLevel);
        Play("frames 20");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MenuPanelsOpenAndBackClosesSettingsBeforeLevelSelect()
    {
        Load("Menu");
        Play("tap MenuManager Play", "tap MenuManager Settings", "frames 1");
        Assert.True(Shown("Setting"));
        Assert.False(Shown("LevelS"));
        Play("tap MenuManager Back", "frames 1");
        Assert.True(Shown("LevelS"));
        Play("tap MenuManager Back", "frames 1");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("LevelS"));
    }

    [Fact]
    public void EscapeShowsAQuitPromptThatBackLeavesAndNoOrYesAnswers()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        Load("Menu");
        var music = Find("MenuManager").GetComponent<AudioSource>();
        // Back is tapped while the quit prompt is up, and the prompt must stay, with the menu
        // music muted behind it.
        Play("key Escape", "frames 1", "tap MenuManager Back", "frames 1");
        Assert.True(Shown("Escape"));
        Assert.True(music.mute);
        Assert.Contains("ShowInterstitialAd", Play("tap MenuManager No", "frames 1"));
        Assert.True(Shown("MainMenu"));
        Assert.False(music.mute);
        Play("tap MenuManager Yes");
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void MenuSoundAndMusicTogglesFlipTheirPrefsAndIndicators()
    {
        // Neither stored value is "True" or "False", and loading the menu is expected to reset
        // both to "True".
        PlayerPrefs.SetString("SoundOn", "maybe");
        PlayerPrefs.SetString("MusicOn", "");
        Load("Menu");
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Play("tap MenuManager Settings", "tap MenuManager SoundOnOff", "tap MenuManager MusicOnOff", "frames 1");
        Assert.True(Shown("SoundOff") && Shown("MusicOff"));
        Assert.False(Shown("SoundOn") || Shown("MusicOn"));
        Assert.True(Find("MenuManager").GetComponent<AudioSource>().mute);
        // Reloading the menu shows that the sound toggle was written to PlayerPrefs, not only to
        // the indicators.
        Load("Menu");
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
    }

    [Fact]
    public void LevelUnlocksOnlyAtOneAndItsButtonLoadsGamePlay()
    {
        // Only a stored 1 unlocks a level: L2 = 1 shows L2 and hides Lock2, while L3 = 2 leaves
        // Lock3 up.
        PlayerPrefs.SetInt("L2", 1);
        PlayerPrefs.SetInt("L3", 2);
        Load("Menu");
        Play("tap MenuManager Play", "frames 1");
        Assert.True(Shown("L2") && Shown("Lock3"));
        Assert.False(Shown("Lock2") || Shown("L3"));
        var output = Play("tap MenuManager LevelTwo");
        Assert.Equal(2, MenuManager.LevelNo);
        Assert.True(Shown("LoadingScreen"));
        Assert.Contains("ShowInterstitialAd", output);
        Assert.Contains("LogScreen Level two", output);
        // Two frames are needed, because the asynchronous load happens only at the end of the
        // frame after the request.
        Play("frames 2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void StoreAndRateUsOpenTheirPages()
    {
        Load("Menu");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Play("tap MenuManager Store"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Play("tap MenuManager RateUs"));
    }

    /// <summary>
    /// Each row gives the z of the car, the pickup and the drop-off: the car stands on the previous
    /// level's marker (the origin for level 1), the pickup on LevelN, and the drop-off on the next
    /// marker, wrapping from Level10 back to Level1 at 50.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 50, 100)]
    [InlineData(3, 100, 150, 200)]
    [InlineData(10, 450, 500, 50)]
    public void LevelPutsTheCarPickupAndDropOffOnItsMarkers(int level, float car, float pickup, float dropOff)
    {
        Load("GamePlay", level);
        var destination = Find("Destination").transform;
        Assert.Equal(car, Find("HoverCar Prefab").transform.position.z);
        Assert.Equal(pickup, destination.position.z);
        Assert.InRange(Vector3.Distance(Find("passenger(Clone)").transform.position, destination.position), 2, 3);
        // The first entry, before any passenger is seated, shows the land button and moves the
        // destination on to the drop-off.
        Play("enter Destination HoverCar Prefab");
        Assert.True(Shown("LandButton"));
        Assert.Equal(dropOff, destination.position.z);
        Play("enter PassengersAi Seat", "enter Destination HoverCar Prefab", "frames 1");
        Assert.True(Shown("LevelComplet"));
    }

    [Fact]
    public void PassengerIsPickedUpAndDroppedOffToCompleteTheLevel()
    {
        // L2 is reset so that the unlock checked at the end comes from this run, not from an
        // earlier test.
        PlayerPrefs.SetInt("L2", 0);
        Load("GamePlay");
        var car = Find("HoverCar Prefab").GetComponent<HoverCarControl>();
        var passenger = Find("passenger(Clone)").GetComponent<Animator>();
        // The passenger is not called after the first climb, nor after descending and driving
        // forward 100 frames, but only after climbing again there.
        Play("stick Joystick1 Up 1", "frames 150");
        Assert.False(passenger.GetBool("comehere"));
        Play("stick Joystick1 Up -1", "frames 100", "stick Joystick1 Up 0", "stick Joystick2 Vertical 1", "frames 100", "stick Joystick2 Vertical 0", "frames 50");
        Assert.False(passenger.GetBool("comehere"));
        Play("stick Joystick1 Up 1", "frames 150", "stick Joystick1 Up 0");
        Assert.True(passenger.GetBool("comehere"));
        Assert.False(passenger.GetBool("move"));
        Play("enter Destination HoverCar Prefab", "tap GameManager Land", "frames 50");
        Assert.True(Find("CarAnim").GetComponent<Animator>().GetBool("open"));
        // Landing sets both accelerations to 0; the 7000 checked later is 5000 forward plus 2000
        // backward, restored by the second Land tap.
        Assert.Equal(0, car.m_forwardAcl + car.m_backwardAcl);
        Assert.True(passenger.GetBool("move"));
        Play("enter PassengersAi Seat", "frames 10");
        Assert.False(Shown("passenger(Clone)"));
        Play("tap GameManager Land", "stick Joystick1 Up 1", "frames 250");
        Assert.Equal(7000, car.m_forwardAcl + car.m_backwardAcl);
        Assert.Contains("ShowInterstitialAd", Play("enter Destination HoverCar Prefab", "frames 1"));
        Assert.True(Shown("LevelComplet"));
        Play("tap GameManager NextLevel", "frames 1", "tap MenuManager Play", "frames 1");
        Assert.True(Shown("L2"));
        Assert.False(Shown("Lock2"));
    }

    [Fact]
    public void SticksTurnAndDriveTheCarAndItsAnimatorFollows()
    {
        Load("GamePlay");
        var car = Find("HoverCar Prefab");
        var anim = Find("CarAnim").GetComponent<Animator>();
        Play("stick Joystick1 Up 1", "frames 100", "stick Joystick1 Up 0", "stick Joystick0 Horizontal 1", "frames 50");
        // After 100 frames of climbing and 50 of turning, the car hovers at altitude 1 (to two
        // places) and faces 34 degrees, the same number the animator's steer holds.
        Assert.Equal(1, car.GetComponent<FCController>().Altitude, 2);
        Assert.Equal(34, car.transform.eulerAngles.y, 0);
        Assert.Equal(34, anim.GetFloat("steer"));
        var start = car.transform.position;
        Play("stick Joystick0 Horizontal 0", "stick Joystick2 Vertical 1", "frames 50");
        Assert.Equal(1, anim.GetFloat("speed"));
        Assert.InRange(Vector3.Distance(start, car.transform.position), 20.5f, 23);
        Assert.InRange(car.GetComponent<Rigidbody>().velocity.magnitude, 2, 5);
    }

    [Fact]
    public void CarClimbsFromSevenTenthsUnderAltitudeTwoAndSinksFromMinusNineTenths()
    {
        Load("GamePlay");
        var car = Find("HoverCar Prefab").transform;
        // The climb threshold lies between 0.69, which leaves the car on the ground, and 0.7,
        // which lifts it 0.35 in 50 frames; the sink threshold lies between −0.89, which holds the
        // car at about 2, and −0.9.
        Play("stick Joystick1 Up 0.69", "frames 50");
        Assert.Equal(0, car.position.y);
        Play("stick Joystick1 Up 0.7", "frames 50");
        Assert.Equal(0.35f, car.position.y, 2);
        Play("stick Joystick1 Up 1", "frames 400", "stick Joystick1 Up -0.89", "frames 10");
        Assert.InRange(car.position.y, 2, 2.01f);
        Play("stick Joystick1 Up -0.9", "frames 10");
        Assert.True(car.position.y < 1.9f);
    }

    [Fact]
    public void PauseResumeRestartAndMenu()
    {
        Load("GamePlay", 2);
        Play("tap GameManager Pause", "frames 1");
        Assert.True(Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("ShowInterstitialAd", Play("tap GameManager Resume", "frames 1"));
        Assert.True(Shown("GamePlay"));
        Assert.Equal(1, Time.timeScale);
        Play("stick Joystick2 Vertical 1", "frames 10", "stick Joystick2 Vertical 0", "tap GameManager Restart", "frames 1");
        Assert.Equal(2, Application.loadedLevel);
        // Restart reloads level 2 with the car back on Level1's marker at z 50, undoing the 10
        // frames of driving.
        Assert.Equal(50, Find("HoverCar Prefab").transform.position.z);
        Play("tap GameManager Menu");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void HittingABuildingEndsTheGameOnce()
    {
        Load("GamePlay");
        Play("hit GameOver Seat", "frames 1");
        Assert.True(Shown("GamePlay"));
        var output = Play("hit GameOver Building", "frames 2");
        Assert.True(Shown("GameOver"));
        Assert.Equal(0, Time.timeScale);
        // Splitting on the log line gives two pieces only when it appears exactly once, so the
        // game over is logged once across both frames.
        Assert.Equal(2, output.Split("LogScreen GameOver").Length);
        Assert.Contains("ShowInterstitialAd", output);
    }

    [Fact]
    public void CamChangeSwapsCamerasAndMouseCamOrbitsWithItsPitchClamped()
    {
        Load("GamePlay");
        var camera = Find("Camera");
        Play("tap GameManager CamChange", "stick Touchpad0 Vertical -1", "frames 50");
        Assert.False(camera.GetComponent<RCCCarCamera>().enabled);
        Assert.Equal(5, Vector3.Distance(camera.transform.position, Find("HoverCar Prefab").transform.position), 3);
        // The pitch stops at 80 degrees however long the touchpad is held down, with the camera
        // kept 5 units from the car.
        Assert.Equal(80, camera.transform.eulerAngles.x, 1);
        Play("tap GameManager CamChange");
        Assert.True(camera.GetComponent<RCCCarCamera>().enabled);
        Assert.False(camera.GetComponent<MouseCam>().enabled);
    }

    [Fact]
    public void InGameMusicPlaysWhileOnAndTogglesFlipAtOnce()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        PlayerPrefs.SetString("SoundOn", "True");
        Load("GamePlay");
        var music = Find("MusicManager").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Play("tap GameManager Pause", "frames 1", "tap MusicManager MusicOnOff", "tap MusicManager SoundOnOff");
        Assert.True(Shown("MusicOff") && Shown("SoundOff"));
        Assert.False(Shown("MusicOn") || Shown("SoundOn"));
        // The indicators flip at the taps, but the music stops playing only after the next frame.
        Play("frames 1");
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void GizmosDrawARedSphereAtEachMarker()
    {
        Load("GamePlay");
        var output = Play("gizmos");
        for (int i = 1; i <= 10; i++)
        {
            // The centres print through Vector3.ToString with two decimals and the colour through
            // Color.ToString, so marker 3 reads (0.00, 0.00, 150.00).
            Assert.Contains($"DrawSphere (0.00, 0.00, {50 * i}.00) radius 1 RGBA(1, 0, 0, 1)", output);
        }
    }
}
