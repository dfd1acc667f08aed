using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Base of the stage tests: builds what every stage script is given, then clicks, uses objects
/// and checks the camera's room bounds as a player would see them.
/// </summary>
public abstract class StageTest : SceneTest
{
    protected GameObject camera;
    protected GameObject player;
    protected GameObject useButton;
    protected GameObject ui;
    protected List<GameObject> dialogs;

    /// <summary>
    /// Adds the stage script with the fields that every stage's scene sets.
    /// </summary>
    protected dynamic Stage<T>(int dialogCount) where T : MonoBehaviour, new()
    {
        camera = MainCamera();
        player = Make("Player", tag: "Player");
        GameObject slider = Make("Volume");
        slider.AddComponent<Slider>();
        dialogs = Enumerable.Range(0, dialogCount).Select(i => Make("Dialog " + i)).ToList();
        dialogs.ForEach(d => d.SetActive(false));
        dynamic stage = Make("Stage").AddComponent<T>();
        stage.chr = player;
        stage.camera = camera;
        stage.volumeSlider = slider;
        stage.useButton = useButton = Make("Use");
        stage.UI = ui = Make("UI");
        stage.dialogs = dialogs;
        return stage;
    }

    /// <summary>
    /// Objects that the stage uses, 100 apart on the line y = 0 in the order of its combined list.
    /// </summary>
    protected static List<GameObject> Objects(int first, params string[] tags)
    {
        return tags.Select((tag, i) => Make(tag + " " + (first + i), (first + i) * 100, 0, tag)).ToList();
    }

    protected static void Click(int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Input.Click();
            EngineLoop.Frame();
        }
    }

    /// <summary>
    /// Walks the player to the object and presses Space there.
    /// </summary>
    protected void Use(GameObject target)
    {
        player.transform.position = target.transform.position;
        EngineLoop.Frame();
        Input.Press(KeyCode.Space);
        EngineLoop.Frame();
    }

    protected int Shown => dialogs.FindIndex(d => d.active);

    protected void AssertPlaying(bool playing)
    {
        Assert.Equal((playing ? 1f : 0f, playing), (Time.timeScale, ui.active));
    }

    /// <summary>
    /// The camera follows the player's x within [first, end], 20 above the player, at its own z.
    /// </summary>
    protected void AssertRoom(float first, float end)
    {
        Vector3 at = player.transform.position;
        foreach (float x in new[] { first - 100, (first + end) / 2, end + 100 })
        {
            player.transform.position = new Vector3(x, at.y, 0);
            EngineLoop.Frame();
            AssertAt(camera, Math.Clamp(x, first, end), at.y + 20);
            Assert.Equal(-10f, camera.transform.position.z);
        }
        player.transform.position = at;
    }
}
