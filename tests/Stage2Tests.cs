/*
 * Tests Stage2_Sript with eight dialogs, five doors at indexes 0–4 and four collectables at 5–8,
 * where 7 is the frame and 8 the doll. The constructor runs the first frame, so each test begins
 * on dialog 0. Collectables 5 and 6 must be taken in that order. Door 2 only opens the ending once
 * both are gone, and a click then loads Stage3.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Stage2_Sript: opening dialogue, doors, the frame, both collectables and the ending door.
/// </summary>
public class Stage2Tests : StageTest
{
    /// <summary>
    /// Doors come first and collectables follow, so indexes 0–4 are doors and 5–8 collectables.
    /// </summary>
    private readonly List<GameObject> objects = new List<GameObject>();

    public Stage2Tests()
    {
        dynamic stage = Stage<Stage2_Sript>(8);
        stage.doors = Objects(0, "door", "door", "door", "door", "door");
        stage.collectOblects = Objects(5, "collect", "collect", "frame", "doll");
        objects.AddRange(stage.doors);
        objects.AddRange(stage.collectOblects);
        // The start position and the stage value that are checked later are set by this frame.
        EngineLoop.Frame();
    }

    [Fact]
    public void PlaysThroughToStage3()
    {
        AssertAt(player, -3533.503f, -1076.765f);
        Assert.Equal((0, 2), (Shown, PlayerPrefs.GetInt("stage")));
        Click(4);
        AssertPlaying(true);
        // Taking 6 before 5 shows nothing, and door 2 is also ignored at this point.
        player.transform.position = objects[6].transform.position;
        EngineLoop.Frame();
        Assert.Equal(-1, Shown);
        Use(objects[2]);
        Assert.Equal(-1, Shown);
        AssertPlaying(true);

        player.transform.position = objects[5].transform.position;
        EngineLoop.Frame();
        Assert.Equal(4, Shown);
        Click();
        Assert.False(objects[5].active);
        Use(objects[2]);
        Assert.Equal(-1, Shown);

        player.transform.position = objects[6].transform.position;
        EngineLoop.Frame();
        // The second collectable shows two dialogs in turn, 5 and then 6, before it disappears.
        Assert.Equal(5, Shown);
        Click();
        Assert.Equal(6, Shown);
        Click();
        Assert.False(objects[6].active);
        AssertPlaying(true);

        // With both taken, door 2 shows dialog 7 and pauses.
        Use(objects[2]);
        Assert.Equal(7, Shown);
        AssertPlaying(false);
        Click();
        Assert.Equal("Stage3", SceneManager.activeSceneName);
    }

    [Fact]
    public void DoorsAndTheFrameMoveThePlayerBetweenRooms()
    {
        Click(4);
        Use(objects[0]);
        AssertAt(player, -3567f, -1296.165f);
        AssertRoom(-3498f, -3302f);
        // Doors 3 and 4 lead back from the rooms reached through doors 0 and 1.
        Use(objects[3]);
        AssertAt(player, -3397f, -1076.765f);
        AssertRoom(-3461.5f, -2892f);
        Use(objects[1]);
        AssertAt(player, -3081f, -1296.165f);
        AssertRoom(-3016f, -2819f);
        Use(objects[4]);
        AssertAt(player, -3114f, -1076.765f);
        Use(objects[0]);
        // The frame leads from the room behind door 0 to the same hall position as Stage1's
        // stairs.
        Use(objects[7]);
        AssertAt(player, -2844f, -1322.785f);
        AssertRoom(-3461.5f, -2892f);
    }

    [Fact]
    public void DollOpensTheEndingDialogue()
    {
        Click(4);
        // Only asserts that some dialog shows and play pauses; no collectable is needed first.
        Use(objects[8]);
        Assert.NotEqual(-1, Shown);
        AssertPlaying(false);
    }
}
