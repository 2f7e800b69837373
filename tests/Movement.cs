/*
 * Builds a scene named Floor with a 10-wide floor, a wall and a player, then runs frames and held
 * keys to check that the controller falls, lands, reports floor contact and stops at the wall. The
 * static constructor registers the scene, so each test can start it by name.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// CharacterController2D and Player on a small floor with a wall.
/// </summary>
public class Movement
{
    /// <summary>
    /// Counts contact callbacks so the test can check for exactly one enter and many stays.
    /// </summary>
    class Floor : MonoBehaviour
    {
        public int entered, stayed;
        void ControllerEnter2D(CharacterController2D controller) => entered++;
        void ControllerStay2D(CharacterController2D controller) => stayed++;
    }

    static Movement() => Host.Scene("Floor", () =>
    {
        // The floor's top is at y = 0, since it is 1 high and centred at -0.5, so a 1-high player
        // rests at y = 0.5; layer 1 matches the player's platform mask of 1 << 1.
        var floor = new GameObject("Floor") { layer = 1 };
        floor.transform.localPosition = new Vector3(0, -0.5f);
        floor.AddComponent<BoxCollider2D>().size = new Vector2(10, 1);
        floor.AddComponent<Floor>();
        var wall = new GameObject("Wall") { layer = 1 };
        // The wall's left face is at x = 2, so a 1-wide player stops with its centre at 1.5.
        wall.transform.localPosition = new Vector3(2.5f, 1);
        wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        var player = new GameObject("Player");
        player.transform.localPosition = new Vector3(0, 3);
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<CharacterController2D>().platformMask = 1 << 1;
        player.AddComponent<Player>();
    });

    [Fact]
    public void ControllerFallsLandsAndStopsAtAWall()
    {
        Game.Start("Floor");
        var controller = GameObject.Find("Player").GetComponent<CharacterController2D>();
        Game.Run("frames 10");
        Assert.False(controller.CanJump);
        Game.Run("frames 50");
        Assert.Equal(0.5f, Game.At("Player").y, 3);
        Assert.True(controller.CanJump);
        Assert.Equal(1, GameObject.Find("Floor").GetComponent<Floor>().entered);
        Assert.True(GameObject.Find("Floor").GetComponent<Floor>().stayed > 10);

        GameObject.Find("Player").GetComponent<Player>().CanControl = true;
        Game.Run("hold RightArrow 60");
        Assert.Equal(1.5f, Game.At("Player").x, 3);
        Assert.True(controller.State.isCollidingRight);
    }

    [Fact]
    public void PlayerIgnoresInputWhileItCannotControl()
    {
        Game.Start("Floor");
        Game.Run("frames 60", "hold RightArrow+Space 30");
        Assert.Equal(new Vector3(0, 0.5f, 0), Game.At("Player"));
    }
}
