/*
 * Plays the menu and the first stage as a scripted run and prints what changed after each step.
 * Each scene's objects are built only after SceneManager.LoadScene has set up the scene, because
 * the GameObject constructor adds every new object to the current scene's list. Main then
 * alternates input, frames and Report. Report compares the current state with the values stored in
 * shown by the previous call, so each printed line shows only the differences since the last step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the Menu scene and Stage1: builds their objects as the scenes would,
/// runs frames, presses what a player presses and prints what changed after each step.
/// </summary>
public static class Program
{
    /// <summary>
    /// The enemy's layer mask is 1 &lt;&lt; 8 = 256, so Physics2D.Raycast only meets colliders on
    /// this layer.
    /// </summary>
    private const int PlayerLayer = 8;
    /// <summary>
    /// Holds the last reported value for each key, null included, so that Report can compare
    /// against it.
    /// </summary>
    private static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
    private static GameObject player;
    private static GameObject enemy;
    /// <summary>
    /// Holds the same list object that BuildStage1 gives to the stage, so the click loop and Report
    /// see the dialogs the stage turns on and off.
    /// </summary>
    private static List<GameObject> dialogs = new List<GameObject>();

    public static void Main()
    {
        // This must come before BuildMenu. LoadScene starts a new object list, and any object made
        // before it would be left out of the frames.
        SceneManager.LoadScene("Menu");
        StageControl menu = BuildMenu();
        EngineLoop.Frame();
        Report("Menu started");
        menu.StartStage();
        Report("Continue pressed");
        // StartStage may load a different scene. The Stage1 objects are built only when the scene
        // is Stage1; otherwise the later frames run an empty scene and the player-based entries
        // stay null.
        if (SceneManager.activeSceneName == "Stage1")
        {
            BuildStage1();
        }
        EngineLoop.Frame();
        Report("Stage1 started");
        // Input.EndFrame clears each click, so every pass clicks and runs one frame until no
        // dialog is active.
        while (dialogs.Any(d => d.active))
        {
            Input.Click();
            EngineLoop.Frame();
            Report("Click");
        }
        Input.Press(KeyCode.D);
        // At 0.02 seconds per frame and timeScale 1, 50 frames make one second.
        EngineLoop.Frame(50);
        Report("Held D for one second");
        Input.Release(KeyCode.D);
        EngineLoop.Frame();
        Report("Released D");
        Input.Press(KeyCode.Space);
        EngineLoop.Frame();
        Report("Pressed Space at the locker");
    }

    /// <summary>
    /// Make must be called after the scene is loaded, because the object joins whichever scene is
    /// current.
    /// </summary>
    private static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    private static GameObject MainCamera()
    {
        // Report finds the camera by this tag and reads the volume from its AudioSource.
        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<AudioSource>();
        return camera;
    }

    private static GameObject Slider()
    {
        GameObject slider = Make("Volume slider");
        slider.AddComponent<Slider>();
        return slider;
    }

    private static StageControl BuildMenu()
    {
        MainCamera();
        GameObject slider = Slider();
        VolumeControl volume = slider.AddComponent<VolumeControl>();
        volume.volumeSlider = slider;
        GameObject levelSelect = Make("Level select");
        // The button starts locked; MenuTests expect Start to unlock it once the saved stage is 3.
        levelSelect.AddComponent<Button>().interactable = false;
        GameObject levels = Make("Levels");
        for (int i = 1; i <= 3; i++)
        {
            Make("Level " + i).transform.SetParent(levels.transform);
        }
        GameObject scripts = Make("Menu");
        StageControl menu = scripts.AddComponent<StageControl>();
        menu.levelsButton = levelSelect;
        menu.volumeSlider = slider;
        BannerAd ad = scripts.AddComponent<BannerAd>();
        ad.bannerID = "menu-banner";
        ad.position = AdPosition.Bottom;
        return menu;
    }

    private static void BuildStage1()
    {
        GameObject camera = MainCamera();
        player = Make("Player", tag: "Player");
        // The CircleCollider2D with radius 10 and layer 8 together make the player something the
        // enemy's rays can hit.
        player.layer = PlayerLayer;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<CircleCollider2D>().radius = 10;
        PlayerControls controls = player.AddComponent<PlayerControls>();
        controls.chr = player;
        controls.walkingAnim = new[] { new Sprite(), new Sprite(), new Sprite() };
        // The markers are placed 100 units left and 50 units right of the enemy, at the same
        // height.
        enemy = Make("Enemy", -3000, -1080.6f);
        enemy.AddComponent<EnemyControl>().layerMask = 1 << PlayerLayer;
        Make("Marker 0", -3100, -1080.6f).transform.SetParent(enemy.transform);
        Make("Marker 1", -2950, -1080.6f).transform.SetParent(enemy.transform);

        Stage1_Script stage = Make("Stage").AddComponent<Stage1_Script>();
        stage.camera = camera;
        stage.chr = player;
        stage.enemy = enemy;
        stage.volumeSlider = Slider();
        stage.useButton = Make("Use button");
        stage.blackGround = Make("Black background");
        // An alpha of 0 makes the black background start fully transparent.
        stage.blackGround.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        stage.UI = Make("UI");
        // The four dialogs start inactive, so the click loop runs only while the stage keeps one
        // of them shown.
        stage.dialogs = dialogs = Enumerable.Range(0, 4).Select(i => Make("Dialog " + i)).ToList();
        dialogs.ForEach(d => d.SetActive(false));
        stage.doors = new List<GameObject> { Make("Door", -3300, -1076.765f, "door") };
        stage.lockers = new List<GameObject> { Make("Locker", -3443, -1076.765f, "locker") };
        stage.collectOblects = new List<GameObject>();
        stage.sounds = new List<GameObject> { Make("Door sound"), Make("Locker sound") };
        // The stage's sound objects each need an AudioSource.
        stage.sounds.ForEach(s => s.AddComponent<AudioSource>());
    }

    /// <summary>
    /// Prints the step and each part of the state that differs from the last report.
    /// </summary>
    private static void Report(string step)
    {
        GameObject camera = GameObject.FindWithTag("MainCamera");
        // An entry is null when its object doesn't exist yet. For example, in the Menu scene
        // player is null, so only scene and volume are reported.
        Dictionary<string, string> now = new Dictionary<string, string>
        {
            ["scene"] = SceneManager.activeSceneName,
            ["volume"] = camera?.GetComponent<AudioSource>().volume.ToString(),
            ["dialog"] = player == null ? null : dialogs.FindIndex(d => d.active) is int i && i >= 0 ? i.ToString() : "none",
            ["player"] = player?.transform.position.ToString(),
            ["camera"] = player == null ? null : camera.transform.position.ToString(),
            ["enemy"] = enemy?.transform.position.ToString(),
            ["hidden"] = player == null ? null : (!player.active).ToString(),
        };
        // A key counts as changed when its value isn't null and either differs from the stored
        // value or was never stored.
        List<string> changes = now.Where(p => p.Value != null && (!shown.TryGetValue(p.Key, out string was) || was != p.Value))
            .Select(p => p.Key + " " + p.Value).ToList();
        // Null values are stored too. A value that vanished and then came back, such as the volume
        // after the scene switch, is therefore reported again.
        foreach (KeyValuePair<string, string> part in now)
        {
            shown[part.Key] = part.Value;
        }
        Console.WriteLine(step + ": " + (changes.Count == 0 ? "nothing changed" : string.Join(", ", changes)));
    }
}
