/*
 * Tests the player's walking controller on an object that the constructor builds with a body, a
 * renderer and three walking frames. Each test holds or releases keys through Input, steps frames
 * through EngineLoop, then checks velocity, position, scale and the shown sprite. Shown records
 * the sprites seen across a run of frames, keeping one entry per change, so frame order can be
 * compared however long each sprite lasts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// PlayerControls on the player: walking right and left by key, the walking frames and stopping.
/// </summary>
public class PlayerTests : SceneTest
{
    /// <summary>
    /// Three separate instances, so the identity checks can tell the frames apart.
    /// </summary>
    private readonly Sprite[] frames = { new Sprite(), new Sprite(), new Sprite() };
    private readonly GameObject player;
    private readonly Rigidbody2D body;
    private readonly SpriteRenderer look;

    public PlayerTests()
    {
        player = Make("Player", tag: "Player");
        body = player.AddComponent<Rigidbody2D>();
        look = player.AddComponent<SpriteRenderer>();
        PlayerControls controls = player.AddComponent<PlayerControls>();
        controls.chr = player;
        controls.walkingAnim = frames;
        // One frame runs here, so the controller has started before any test presses a key.
        EngineLoop.Frame();
    }

    /// <summary>
    /// Runs frames and lists each sprite the player shows, once per change.
    /// </summary>
    private List<Sprite> Shown(int frameCount)
    {
        // The list starts with the sprite shown before stepping, which is null before any walking.
        List<Sprite> shown = new List<Sprite> { look.sprite };
        for (int i = 0; i < frameCount; i++)
        {
            EngineLoop.Frame();
            // Only a change is appended, so frames shown as A, A, B, B, A give [A, B, A].
            if (look.sprite != shown[shown.Count - 1])
            {
                shown.Add(look.sprite);
            }
        }
        return shown;
    }

    [Fact]
    public void HoldingDWalksRightThroughTheFrames()
    {
        // A downward y is set first, and the expected (70, -5) shows that pressing D replaces only
        // x.
        body.velocity = new Vector2(0, -5);
        Input.Press(KeyCode.D);
        EngineLoop.Frame();
        Assert.Equal((70f, -5f), (body.velocity.x, body.velocity.y));
        float start = player.transform.position.x;
        List<Sprite> shown = Shown(50);
        Assert.Equal(start + 70, player.transform.position.x, 0.01f);
        // Before any frame the sprite is null, then the frames cycle 0, 1, 2 and wrap back to 0.
        Assert.Equal(new[] { null, frames[0], frames[1], frames[2], frames[0] }, shown.GetRange(0, 5));
        // A positive x scale of 6 faces right, and walking left expects -6.
        Assert.Equal((6f, 6f, 1f), (player.transform.localScale.x, player.transform.localScale.y, player.transform.localScale.z));
    }

    [Fact]
    public void HoldingAWalksLeftFacingLeftUntilReleased()
    {
        Input.Press(KeyCode.A);
        EngineLoop.Frame(20);
        Assert.Equal(-70f, body.velocity.x);
        Assert.True(player.transform.position.x < 0);
        Assert.Equal(-6f, player.transform.localScale.x);
        Assert.NotSame(frames[0], look.sprite);
        Input.Release(KeyCode.A);
        EngineLoop.Frame();
        // Releasing zeroes both components, unlike pressing, which kept y.
        Assert.Equal((0f, 0f), (body.velocity.x, body.velocity.y));
        Assert.Same(frames[0], look.sprite);
    }

    [Fact]
    public void NothingStepsWhileReleasedOrPaused()
    {
        Input.Press(KeyCode.D);
        EngineLoop.Frame(20);
        Input.Release(KeyCode.D);
        EngineLoop.Frame();
        float stopped = player.transform.position.x;
        Assert.Equal((0f, 0f), (body.velocity.x, body.velocity.y));
        // A one-entry list means the sprite stays on the first frame for all 20 stopped frames.
        Assert.Equal(new[] { frames[0] }, Shown(20));
        Assert.Equal(stopped, player.transform.position.x);

        Input.Press(KeyCode.A);
        EngineLoop.Frame();
        Time.timeScale = 0;
        Assert.Single(Shown(20));
        // The x is still the stopped value, so the single frame with A held before the pause has
        // not moved the player either.
        Assert.Equal(stopped, player.transform.position.x);
    }
}
