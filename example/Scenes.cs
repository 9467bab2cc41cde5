// The game's three scenes and its passenger, built in code from the scripts in src/ and the stand-ins
// in stubs/, as Unity's scene files are not written. Each holds what the scripts look up by name or
// tag, or have assigned, and no more.
using UnityEngine;

/// <summary>
/// Each builder is handed to Engine.AddScene and makes its scene's objects with new GameObject,
/// which enters each one in the loaded scene.
/// </summary>
public static class Scenes
{
    /// <summary>Adds Loading, Menu and GamePlay in build order, and the "passenger" resource.</summary>
    public static void Register()
    {
        // The registration order gives the indices that Application.loadedLevel reports: Loading
        // 0, Menu 1 and GamePlay 2, which the tests check.
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("GamePlay", GamePlay);
        // The passenger is a template handed out by Resources.Load; Object.Instantiate copies its
        // three components into a "passenger(Clone)", and Animator.Copy gives each copy its own
        // parameters.
        var passenger = new GameObject("passenger");
        passenger.AddComponent<PassengersAi>();
        passenger.AddComponent<Animator>();
        passenger.AddComponent<Collider>();
        Engine.AddResource("passenger", passenger);
    }

    private static void Loading()
    {
        new GameObject("LoadingScene").AddComponent<LoadingScene>();
        new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
    }

    private static void Menu()
    {
        var manager = new GameObject("MenuManager");
        var menu = manager.AddComponent<MenuManager>();
        manager.AddComponent<MenuMaster>();
        // The menu music plays on awake.
        manager.AddComponent<AudioSource>().Play();
        new GameObject("MainMenu");
        var setting = new GameObject("Setting");
        new GameObject("Escape");
        var levels = new GameObject("LevelS");
        new GameObject("LoadingScreen");
        // L1 to L10 and Lock2 to Lock10 hang under LevelS, so GameObject.Find sees them only while
        // LevelS is active; level 1 has no lock.
        for (int i = 1; i <= 10; i++)
        {
            Child("L" + i, levels);
        }
        for (int i = 2; i <= 10; i++)
        {
            Child("Lock" + i, levels);
        }
        // These four indicators are assigned to MenuManager rather than looked up, as their
        // pause-panel counterparts are for MusicManager.
        menu.SoundOn = Child("SoundOn", setting);
        menu.SoundOff = Child("SoundOff", setting);
        menu.MusicOn = Child("MusicOn", setting);
        menu.MusicOff = Child("MusicOff", setting);
        new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
    }

    /// <summary>The car stands at the origin and the markers LevelN lie 50 units apart ahead of it.</summary>
    private static void GamePlay()
    {
        var master = new GameObject("GameMaster");
        var game = master.AddComponent<GameManager>();
        var musicObject = new GameObject("MusicManager");
        var music = musicObject.AddComponent<MusicManager>();
        musicObject.AddComponent<AudioSource>();

        var car = new GameObject("HoverCar Prefab") { tag = "Player" };
        // A 5000 push reaches 5 units a second.
        var body = car.AddComponent<Rigidbody>();
        // Rigidbody.Step adds force·dt/mass, which is 5·dt for a 5000 push, then keeps (1 − dt) of
        // the velocity, so the speed settles where v = (v + 5·dt)(1 − dt), at 5(1 − dt).
        body.mass = 1000;
        body.drag = 1;
        car.AddComponent<Collider>();
        var control = car.AddComponent<HoverCarControl>();
        var flight = car.AddComponent<FCController>();
        car.AddComponent<GameOver>();
        // CarAnim is one object shared by FCController.anim, Destination.CarAnim and
        // GameManager.CarAnim, so all their parameters land on the same Animator.
        var carAnim = Child("CarAnim", car);
        carAnim.AddComponent<Animator>();
        flight.anim = carAnim;
        var seat = Child("Seat", car);
        seat.tag = "HaveSeat";
        seat.AddComponent<Collider>();
        // The position is set after parenting, so the transform stores it as a local offset and
        // the seat stays half a unit above the car as the car moves.
        seat.transform.position = new Vector3(0, 0.5f, 0);

        for (int i = 1; i <= 10; i++)
        {
            // The markers Level1 to Level10 stand at z = 50, 100 and so on up to 500; level 3, for
            // example, is expected to put the car on Level2 at 100 and the pickup on Level3 at
            // 150.
            var marker = new GameObject("Level" + i);
            marker.transform.position = new Vector3(0, 0, 50 * i);
            marker.AddComponent<DrawGizmos>();
        }

        var destinationObject = new GameObject("Destination");
        destinationObject.AddComponent<Collider>();
        var destination = destinationObject.AddComponent<Destination>();
        destination.PlayerCar = control;
        destination.CarAnim = carAnim;

        // MouseCam is added disabled and aimed at the car, so only RCCCarCamera is on until the
        // two are swapped.
        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 3, -6);
        camera.AddComponent<RCCCarCamera>();
        var orbit = camera.AddComponent<MouseCam>();
        orbit.Target = car.transform;
        orbit.enabled = false;

        game.GamePlay = new GameObject("GamePlay");
        // LandButton hangs under the GamePlay panel, so GameObject.Find finds it only while that
        // panel is active.
        destination.LandButton = Child("LandButton", game.GamePlay);
        game.PauseP = new GameObject("PausePanel");
        music.SoundOn = Child("SoundOn", game.PauseP);
        music.SoundOff = Child("SoundOff", game.PauseP);
        music.MusicOn = Child("MusicOn", game.PauseP);
        music.MusicOff = Child("MusicOff", game.PauseP);
        game.GameOver = new GameObject("GameOver");
        game.LevelComplet = new GameObject("LevelComplet");
        game.InputCntrol = new GameObject("InputCntrol");
        game.CarAnim = carAnim;

        // The tests hit this object to end the game, and hit the HaveSeat-tagged Seat to check
        // that not every hit does.
        new GameObject("Building") { tag = "Building" };
        new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
    }

    /// <summary>
    /// The child is made at the origin and parented at once; the parent setter keeps its world
    /// position, so its local position starts as the origin's offset from the parent.
    /// </summary>
    private static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
