/*
 * Tests Stage1_Script on a scene from StageTest with seven dialogs and one combined object list at
 * x = index × 100. The list holds eight doors at 0–7, stairs at 8, the exit at 9, lockers at 10–13
 * and collectables at 14–17. The scene also has a black overlay and door and locker sounds. Tests
 * drive the stage by clicks and Use. They then read the shown dialog index, time scale, UI,
 * PlayerPrefs, the player's position and the camera's bounds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Stage1_Script: opening dialogue, collectables, lockers, doors, stairs and the exit.
/// </summary>
public class Stage1Tests : StageTest
{
    /// <summary>
    /// One list in the order of the stage's lists, so each index matches the position Objects gave
    /// it. For example, objects[14] sits at x = 1400.
    /// </summary>
    private readonly List<GameObject> objects = new List<GameObject>();
    private readonly GameObject black;
    private readonly AudioSource[] sounds;

    public Stage1Tests()
    {
        dynamic stage = Stage<Stage1_Script>(7);
        stage.doors = Objects(0, "door", "door", "door", "door", "door", "door", "door", "door", "stairs", "exit");
        stage.lockers = Objects(10, "locker", "locker", "locker", "locker");
        stage.collectOblects = Objects(14, "collect", "collect", "collect", "collect");
        objects.AddRange(stage.doors);
        objects.AddRange(stage.lockers);
        objects.AddRange(stage.collectOblects);
        // The last two collectables start inactive, and taking 14 and 15 is expected to activate
        // 16 and 17.
        objects[16].SetActive(false);
        objects[17].SetActive(false);
        stage.blackGround = black = Make("Black");
        black.AddComponent<SpriteRenderer>();
        GameObject doorSound = Make("Door sound"), lockerSound = Make("Locker sound");
        // The door sound comes first and the locker sound second, so sounds[0] and sounds[1]
        // follow that order.
        sounds = new[] { doorSound.AddComponent<AudioSource>(), lockerSound.AddComponent<AudioSource>() };
        stage.sounds = new List<GameObject> { doorSound, lockerSound };
    }

    [Fact]
    public void PlaysThroughToStage2()
    {
        // The value is set to 1 before the first frame, so the check below shows that the stage
        // resets it to 0.
        PlayerPrefs.SetInt("enemy", 1);
        EngineLoop.Frame();
        AssertAt(player, -3513.3f, -1076.765f);
        AssertPlaying(false);
        Assert.Equal((0, 1, 0), (Shown, PlayerPrefs.GetInt("stage"), PlayerPrefs.GetInt("enemy")));
        // Clicks advance dialogs 1 to 3, and a fourth click hides them all (Shown is -1) and
        // resumes play.
        for (int line = 1; line <= 3; line++)
        {
            Click();
            Assert.Equal(line, Shown);
        }
        Click();
        Assert.Equal(-1, Shown);
        AssertPlaying(true);
        // Stepping on the second collectable first shows nothing, because it only reacts after
        // objects[14] has been taken.
        player.transform.position = objects[15].transform.position;
        EngineLoop.Frame();
        Assert.Equal(-1, Shown);

        player.transform.position = objects[14].transform.position;
        EngineLoop.Frame();
        Assert.Equal(4, Shown);
        AssertPlaying(false);
        Click();
        AssertPlaying(true);
        Assert.Equal((false, true), (objects[14].active, objects[16].active));

        player.transform.position = objects[15].transform.position;
        EngineLoop.Frame();
        Assert.Equal(5, Shown);
        Click();
        Assert.Equal((false, true), (objects[15].active, objects[17].active));

        // The exit is objects[9]. It opens dialog 6, the last of the seven, and a click loads
        // Stage2.
        Use(objects[9]);
        Assert.Equal(6, Shown);
        AssertPlaying(false);
        Click();
        Assert.Equal("Stage2", SceneManager.activeSceneName);
    }

    [Fact]
    public void SavedStageIsNeverLowered()
    {
        // A saved 3 survives the start, while an unset value becomes 1 in the test above.
        PlayerPrefs.SetInt("stage", 3);
        EngineLoop.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("stage"));
    }

    [Fact]
    public void LockerHidesThePlayerWhileTheUseButtonShowsNearActiveObjects()
    {
        EngineLoop.Frame();
        // Four clicks pass the opening dialog. The player still stands at the start, far from
        // every object, so the use button stays hidden.
        Click(4);
        Input.Press(KeyCode.Space);
        EngineLoop.Frame();
        Assert.False(useButton.active);
        Assert.True(player.active);

        // Using a locker hides the player, sets the overlay's alpha to 0.9 and plays the locker
        // sound. Using it again restores the player and an alpha of 0.
        Use(objects[10]);
        Assert.True(useButton.active);
        Assert.False(player.active);
        Assert.Equal(0.9f, black.GetComponent<SpriteRenderer>().color.a);
        Assert.True(sounds[1].isPlaying);
        Use(objects[10]);
        Assert.True(player.active);
        Assert.Equal(0f, black.GetComponent<SpriteRenderer>().color.a);

        // objects[16] was never activated in this test, so standing on it leaves the button
        // hidden.
        player.transform.position = objects[16].transform.position;
        EngineLoop.Frame();
        Assert.False(useButton.active);
    }

    [Fact]
    public void DoorsLeadToTheRoomsAndBackAndStairsToTheHall()
    {
        EngineLoop.Frame();
        Click(4);
        // For door i, doorX is where it puts the player, first and end are the room's camera
        // bounds, and back is where door i + 4 returns the player.
        float[] doorX = { -3578, -3090, -2572, -2126.9f };
        float[] first = { -3742.8f, -3253.4f, -2735.8f, -2205.7f };
        float[] end = { -3547.8f, -3056.8f, -2538.4f, -2187.1f };
        float[,] back = { { -3359, -1081.385f }, { -3203, -1081.385f }, { -2924, -1081.385f }, { -3397, -1322.785f } };
        for (int door = 0; door < 4; door++)
        {
            Use(objects[door]);
            AssertAt(player, doorX[door], -1577.385f);
            // Entering a room is expected to set "enemy" to 1, and returning sets it to 0.
            Assert.Equal(1, PlayerPrefs.GetInt("enemy"));
            Assert.True(sounds[0].isPlaying);
            AssertRoom(first[door], end[door]);
            Use(objects[door + 4]);
            AssertAt(player, back[door, 0], back[door, 1]);
            Assert.Equal(0, PlayerPrefs.GetInt("enemy"));
            AssertRoom(-3461.5f, -2892f);
        }
        Use(objects[0]);
        // The stairs are used from the room behind door 0 and lead to the hall at (-2844,
        // -1322.785).
        Use(objects[8]);
        AssertAt(player, -2844f, -1322.785f);
        AssertRoom(-3461.5f, -2892f);
    }
}
