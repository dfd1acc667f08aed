/*
 * Tests Stage3_Script with six dialogs, two doors, a black overlay, and body and ambulance sounds.
 * Each door shows two dialogs, and a set spot in the last room starts the ending. The ending
 * covers the scene, swaps the camera music for the two sounds and loads Menu after a delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Stage3_Script: opening dialogue, the two doors and the closing scene that returns to the menu.
/// </summary>
public class Stage3Tests : StageTest
{
    private readonly GameObject black;
    private readonly AudioSource body;
    private readonly AudioSource ambulance;
    private readonly GameObject[] doors;

    public Stage3Tests()
    {
        dynamic stage = Stage<Stage3_Script>(6);
        stage.doors = Objects(0, "door", "door");
        doors = stage.doors.ToArray();
        stage.blackBg = black = Make("Black");
        black.AddComponent<SpriteRenderer>();
        body = (stage.body = Make("Body")).AddComponent<AudioSource>();
        ambulance = (stage.ambulance = Make("Ambulance")).AddComponent<AudioSource>();
        // The music plays from the start, so the check near the end shows that the ending stops
        // it.
        camera.GetComponent<AudioSource>().Play();
        EngineLoop.Frame();
    }

    [Fact]
    public void PlaysThroughToTheMenu()
    {
        AssertAt(player, -3531f, -903.1652f);
        Assert.Equal((0, 3), (Shown, PlayerPrefs.GetInt("stage")));
        Click();
        Assert.Equal(1, Shown);
        Click();
        AssertPlaying(true);

        Use(doors[0]);
        AssertAt(player, -3447f, -1076.765f);
        Assert.Equal(2, Shown);
        AssertPlaying(false);
        Click();
        Assert.Equal(3, Shown);
        Click();
        AssertPlaying(true);

        Use(doors[1]);
        AssertAt(player, -2996f, -903.1652f);
        // Walking to this x in the room behind door 1 starts dialog 4.
        player.transform.position = new Vector3(-2691.3f, -903.1652f, 0);
        EngineLoop.Frame();
        Assert.Equal(4, Shown);
        Click();
        Assert.Equal(5, Shown);
        Click();
        // A sorting order of 999 puts the overlay above the scene.
        Assert.Equal(999, black.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.False(camera.GetComponent<AudioSource>().isPlaying);
        Assert.True(body.isPlaying && ambulance.isPlaying);
        // Menu is loaded after more than 490 frames but by 510 frames after the last click.
        EngineLoop.Frame(490);
        Assert.NotEqual("Menu", SceneManager.activeSceneName);
        EngineLoop.Frame(20);
        Assert.Equal("Menu", SceneManager.activeSceneName);
    }

    [Fact]
    public void DoorsSetTheRoomBounds()
    {
        // Each Click(2) passes two dialogs: first the opening pair, then the pair that door 0
        // shows.
        Click(2);
        Use(doors[0]);
        AssertRoom(-3463f, -2886f);
        Click(2);
        Use(doors[1]);
        AssertRoom(-2935f, -2737f);
    }
}
