/*
 * Tests how the enemy moves. Each test builds a room containing an enemy with three marker
 * children and a layer-8 player that starts 1000 units away. The first frame runs Start, and the
 * tests then measure the enemy's movement per frame through Step.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// EnemyControl: patrolling its markers, chasing a player in sight, catching and freezing.
/// </summary>
public class EnemyTests : SceneTest
{
    private const int PlayerLayer = 8;
    private readonly GameObject room;
    private readonly GameObject enemy;
    private readonly GameObject player;
    private readonly GameObject[] markers;

    public EnemyTests()
    {
        room = Make("Room");
        enemy = Make("Enemy");
        enemy.transform.SetParent(room.transform);
        // The mask 1 << 8 makes the enemy's rays meet only objects built by Solid.
        enemy.AddComponent<EnemyControl>().layerMask = 1 << PlayerLayer;
        markers = new[] { Make("Dot 0", 50), Make("Dot 1", 100, 50), Make("Dot 2", 150) };
        foreach (GameObject marker in markers)
        {
            marker.transform.SetParent(enemy.transform);
        }
        // At x 1000 the player is far outside the 100-unit sight range, so the enemy patrols.
        player = Solid("Player", 1000, 0);
        player.tag = "Player";
    }

    /// <summary>
    /// Solid objects sit on the layer the enemy's mask selects, so a wall blocks the enemy's sight
    /// just as the player is seen.
    /// </summary>
    private static GameObject Solid(string name, float x, float y)
    {
        GameObject o = Make(name, x, y);
        o.layer = PlayerLayer;
        o.AddComponent<CircleCollider2D>().radius = 5;
        return o;
    }

    /// <summary>
    /// Runs one frame from where the enemy stands and returns how far it went in x and y.
    /// </summary>
    private Vector3 Step()
    {
        // One frame lasts 0.02 seconds, so a step of 0.4 units means 20 units a second and a step
        // of 0.8 units means 40 units a second.
        Vector3 from = enemy.transform.position;
        EngineLoop.Frame();
        return enemy.transform.position - from;
    }

    [Fact]
    public void PatrolsTheMarkersForthAndBack()
    {
        EngineLoop.Frame();
        // After Start the markers are expected to have moved to the room, right after the enemy. A
        // Transform keeps a child's world position, so the markers stay still while the enemy
        // walks.
        Assert.Equal(0, enemy.transform.childCount);
        Assert.Equal(new[] { enemy.transform, markers[0].transform, markers[1].transform, markers[2].transform },
            new[] { room.transform.GetChild(0), room.transform.GetChild(1), room.transform.GetChild(2), room.transform.GetChild(3) });
        // The enemy is expected to walk 0, 1, 2 and then back through 1 to 0, each leg within 0.5
        // units and 300 frames.
        int[] route = { 0, 1, 2, 1, 0 };
        for (int leg = 0; leg < route.Length; leg++)
        {
            int next = route[leg];
            int frames = 0;
            while (Vector3.Distance(enemy.transform.position, markers[next].transform.position) >= 0.5f)
            {
                EngineLoop.Frame();
                Assert.True(++frames < 300, "never reached marker " + next);
            }
            // Covering 50 units at 20 units a second takes 2.5 seconds, or 125 frames. The range
            // allows for stopping within 0.5 units.
            if (leg == 0)
            {
                // 50 units from the start at 20 units a second.
                Assert.InRange(frames, 122, 126);
            }
        }
    }

    [Fact]
    public void ChasesAPlayerInSightWithinAHundred()
    {
        EngineLoop.Frame();
        player.transform.position = enemy.transform.position + new Vector3(0, 80);
        // With the player 80 units straight above, the enemy chases at 40 units a second.
        Assert.Equal(0.8f, Step().y, 0.001f);

        // A wall 40 units up blocks the ray, so the enemy is back at patrol speed.
        GameObject wall = Solid("Wall", enemy.transform.position.x, enemy.transform.position.y + 40);
        Assert.Equal(0.4f, Step().magnitude, 0.001f);
        wall.SetActive(false);
        // At 101 units the player is out of range even with the wall gone.
        player.transform.position = enemy.transform.position + new Vector3(0, 101);
        Assert.Equal(0.4f, Step().magnitude, 0.001f);
    }

    [Fact]
    public void CatchesOnlyAnActivePlayerWithinTwentyTwo()
    {
        EngineLoop.Frame();
        player.transform.position = enemy.transform.position + new Vector3(0, 10);
        player.SetActive(false);
        // An inactive player 10 units away is not caught, and the enemy keeps patrolling in x.
        Assert.Equal(0.4f, Step().x, 0.001f);

        player.SetActive(true);
        EngineLoop.Frame();
        AssertAt(player, -3512f, -1081.385f);
        AssertAt(enemy, -2948f, -1080.6f, 1f);
    }

    [Fact]
    public void StandsStillWhileFrozen()
    {
        EngineLoop.Frame();
        // A saved "enemy" value of 1 holds the enemy still, even with a visible player 50 units
        // away.
        PlayerPrefs.SetInt("enemy", 1);
        player.transform.position = enemy.transform.position + new Vector3(0, 50);
        Assert.Equal(0f, Step().magnitude);
    }
}
