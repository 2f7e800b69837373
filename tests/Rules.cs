/*
 * Checks edge cases of level unlocking, touch buttons and camera bounds, each starting a level
 * scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Rules that the jobs rest on, where no job's test takes their path.
/// </summary>
public class Rules
{
    [Fact]
    public void UnlockLevelUnlocksNothingPastTheLastLevel()
    {
        Game.Start("Level1.8");
        Game.Run("frames 1");
        // Level1.8 is treated as the last level, so its stars pref is written but no level1.9 pref
        // appears.
        LevelManager.Instance.UnlockLevel(2);
        string screen = Host.Show();
        Assert.Contains("pref level1.8stars = 2", screen);
        Assert.DoesNotContain("pref level1.9", screen);
    }

    [Fact]
    public void TouchButtonIgnoresASecondFinger()
    {
        Game.Start("Level1.1");
        var button = GameObject.Find("JumpButton").GetComponent<TouchButton>();
        button.OnPointerDown(new PointerEventData { pointerId = 0 });
        // The button should belong to the first pointer that pressed it, so pointer 1's press and
        // release leave it held.
        button.OnPointerDown(new PointerEventData { pointerId = 1 });
        button.OnPointerUp(new PointerEventData { pointerId = 1 });
        Assert.True(button.isTouching);
        button.OnPointerUp(new PointerEventData { pointerId = 0 });
        Assert.False(button.isTouching);
    }

    [Fact]
    public void CameraStaysInsideItsBoundBox()
    {
        Game.Start("Level1.1");
        Game.Run("click GameController StartGame", "hold LeftArrow 180");
        Assert.True(Game.At("Player").y < -10);
        // These work out to about -1.11 and -1, where the camera must hold while the player falls
        // past -10.
        Assert.Equal(-10 + 5 * 1280 / 720f, Game.At("Main Camera").x, 2);
        Assert.Equal(-6 + 5, Game.At("Main Camera").y, 2);
    }
}
