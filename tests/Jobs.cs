/*
 * Plays the example's Level1.1, menus and select scenes through Game, then checks the text screen,
 * the console log, positions and saved preferences. Every test starts with Game.Start, which
 * clears all preferences, sets timeScale to 1 and loads the scene, so no test depends on another's
 * progress. Time moves only by the frames a command runs: with the stub's deltaTime of
 * timeScale/60, 60 frames make one second, so walking at 5 a second covers 5 units in 60 frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the example's scenes and commands. In Level1.1 the player starts at
/// x 0; walking right at 5 a second meets the coins (2 to 4), the key (6), the door (8), the jump
/// pad (11), TYPE1 on a ledge (23 to 28), TYPE2 to TYPE5 (31, 35, 39, 43), the cannon (46) and
/// the EndPoint (50). The water lies left of x -4.
/// </summary>
public class Jobs
{
    /// <summary>
    /// Counts screen lines that start with the prefix, so every rocket or star line is counted
    /// whatever follows it.
    /// </summary>
    static int Count(string screen, string line) => screen.Split('\n').Count(l => l.StartsWith(line));

    [Fact]
    public void PlayStartsTheTimerAndTheControlsAndTheCameraFollows()
    {
        Game.Start("Level1.1");
        // The 30 idle frames and 30 held frames make 60, one second, when the timer is read as 59.
        string screen = Game.Run("click GameController StartGame", "frames 30", "hold LeftArrow 30");
        Assert.Contains("text UIManager/InGamePanel/TimerText: 59", screen);
        // Only the 30 held frames move the player: half a second at 5 a second is 2.5 units left
        // of 0.
        Assert.Equal(-2.5f, Game.At("Player").x, 2);
        Assert.True(GameObject.Find("Player").transform.localScale.x < 0);
        Assert.True(Game.At("Main Camera").x < -1);

        // From -2.5 to -1.5 is one unit, which is 12 frames of the held button at 5 a second, so
        // the 10 frames after up must add no movement.
        Game.Run("down RightButton", "frames 12", "up RightButton", "frames 10");
        Assert.Equal(-1.5f, Game.At("Player").x, 2);
        Assert.True(GameObject.Find("Player").transform.localScale.x > 0);
        // One frame of Space, and later a down and up of JumpButton, each start a jump whose peak
        // Highest finds above y 3.
        Game.Run("hold Space 1");
        Assert.True(Game.Highest("Player", "", 70) > 3);
        Game.Run("down JumpButton", "frames 1", "up JumpButton");
        Assert.True(Game.Highest("Player", "", 70) > 3);
    }

    [Fact]
    public void ACoinIsCountedSoundsAndIsGone()
    {
        Game.Start("Level1.1");
        string screen = Game.Run("click GameController StartGame", "hold RightArrow 60");
        // 60 held frames take the player to x 5, past all three coins from 2 to 4.
        Assert.Contains("text UIManager/InGamePanel/CoinText: 3\n", screen);
        Assert.Contains("text UIManager/InGamePanel/TotalCoinText: /3\n", screen);
        Assert.Contains("audio SFXManager/CoinCollected: Coin volume=1 sound playing", screen);
        Assert.DoesNotContain("at Coin:", screen);
    }

    [Fact]
    public void TheDoorOpensOnlyWithAKeyAndUsesIt()
    {
        Game.Start("Level1.1");
        // With the key hidden before the start it can't be picked up: 150 frames would reach x
        // 12.5, but the player stops at 7.25 before the door at 8.
        GameObject.Find("Key").SetActive(false);
        string screen = Game.Run("click GameController StartGame", "hold RightArrow 150");
        Assert.DoesNotContain("Open=True", screen);
        Assert.Equal(7.25f, Game.At("Player").x, 2);

        Game.Start("Level1.1");
        screen = Game.Run("click GameController StartGame", "hold RightArrow 150");
        Assert.Contains("anim Key: Des=True", screen);
        Assert.Contains("anim Door: Open=True", screen);
        Assert.Equal(0, GameController.Instance.key);
        Assert.True(Game.At("Player").x > 8.25f);
    }

    [Fact]
    public void TheJumpPadBouncesAndAStompBouncesAndKills()
    {
        Game.Start("Level1.1");
        Game.Run("click GameController StartGame");
        // 200 frames of walking right, about 16.7 units, cross the jump pad at 11.
        Assert.True(Game.Highest("Player", "RightArrow", 200) > 3);

        // 430 frames of walking right would come to about 35.8, near TYPE2 at 35; the stomp must
        // bounce the player above 3.5 and kill it.
        Game.Run("hold RightArrow 200", "hold RightArrow+Space 30");
        Assert.True(Game.Highest("Player", "", 60) > 3.5f);
        Assert.True(GameObject.Find("EnemyTYPE2").GetComponent<Health>().IsDead);
    }

    [Fact]
    public void EnemiesPatrolAndReactOnSight()
    {
        Game.Start("Level1.1");
        Game.Run("click GameController StartGame", "hold RightArrow 320");
        float left = float.MaxValue, right = float.MinValue, first = float.MaxValue, last = float.MinValue;
        for (int i = 0; i < 600; i++)
        {
            Game.Run("frames 1");
            left = Math.Min(left, Game.At("EnemyTYPE1").x);
            right = Math.Max(right, Game.At("EnemyTYPE1").x);
            first = Math.Min(first, Game.At("EnemyTYPE2").x);
            last = Math.Max(last, Game.At("EnemyTYPE2").x);
        }
        // Over 600 frames TYPE1 must pace past both 23.8 and 27.3 on its ledge at y 3.5, and TYPE2
        // past both 29.6 and 32.4.
        Assert.True(left < 23.8f && right > 27.3f);
        Assert.Equal(3.5f, Game.At("EnemyTYPE1").y, 2);
        Assert.True(first < 29.6f && last > 32.4f);

        Assert.Contains("anim EnemyTYPE2: VeloX=2", Game.Run("hold RightArrow 130"));
        float jump = Game.Highest("EnemyTYPE5", "RightArrow", 200);
        string screen = Host.Show();
        Assert.Contains("at Bullet(Clone)", screen);
        Assert.Contains("IsDefend=True", screen);
        // The screen after walking toward TYPE5 must show a bullet clone and a defending animator,
        // and TYPE5 must rise above y 1.
        Assert.True(jump > 1);
    }

    [Fact]
    public void ADefendingEnemyCannotBeKilled()
    {
        Game.Start("Level1.1");
        // 550 frames right put the player near 45.8; jumping back left toward TYPE4 at 43 must
        // still bounce the player above 3.5 but leave TYPE4 alive.
        Game.Run("click GameController StartGame", "hold RightArrow 550", "hold LeftArrow+Space 20");
        Assert.True(Game.Highest("Player", "", 60) > 3.5f);
        Assert.False(GameObject.Find("EnemyTYPE4").GetComponent<Health>().IsDead);
    }

    [Fact]
    public void TheCannonFiresOnScreenTheMaceTurnsAndTheBrickBreaks()
    {
        Game.Start("Level1.1");
        // These 60 frames run before StartGame, so the mace and brick move without play; the mace
        // stands at 100 degrees after one second.
        string screen = Game.Run("frames 60");
        Assert.Equal(100, GameObject.Find("Mace").transform.rotation.eulerAngles.z, 1);
        Assert.Contains("anim Brick: state=1", screen);
        GameObject.Find("Brick").GetComponent<Health>().HealthPoint = 0;
        // With HealthPoint 0 the brick is still shown active one frame later and is gone from the
        // screen within 30 more.
        Assert.Contains("anim Brick: state=1 active=True", Game.Run("frames 1"));
        Assert.DoesNotContain("anim Brick", Game.Run("frames 30"));

        // 560 frames right, about 46.7 units, reach the cannon at 46; the rocket count after
        // walking back left must then not change during 300 idle frames.
        screen = Game.Run("click GameController StartGame", "hold RightArrow 560");
        Assert.Contains("anim Cannon: Fire=True", screen);
        int rockets = Count(Game.Run("hold LeftArrow 300"), "at Rocket(Clone)");
        Assert.True(rockets > 0);
        Assert.Equal(rockets, Count(Game.Run("frames 300"), "at Rocket(Clone)"));
    }

    [Fact]
    public void FinishingSavesTheBestStarsUnlocksTheNextLevelAndShowsTheAd()
    {
        Game.Start("Level1.1");
        // 660 frames, 55 units, pass the EndPoint at 50; the 200 frames after give time for the
        // end panel, the saved prefs and the ad.
        string screen = Game.Run("click GameController StartGame", "hold RightArrow 660", "frames 200");
        Assert.Contains("anim UIManager/EndGamePanel: PanelFadeInAnimation", screen);
        Assert.Contains("text UIManager/EndGamePanel/CoinTextGO: 3", screen);
        Assert.Contains("image UIManager/EndGamePanel/MedalImage: Medal3", screen);
        Assert.Contains("pref level1.1stars = 3", screen);
        Assert.Contains("pref level1.2 = 1", screen);
        Assert.Contains("HandleInterstitialClosed event received", Game.Log);

        // A coin left behind costs a star; the best result stays saved.
        Game.Run("hold R 1", "frames 1");
        GameObject.Find("Coin").SetActive(false);
        screen = Game.Run("click GameController StartGame", "hold RightArrow 660", "frames 10");
        // With one coin hidden the medal drops to two stars, yet the saved star count stays at 3.
        Assert.Contains("image UIManager/EndGamePanel/MedalImage: Medal2", screen);
        Assert.Contains("pref level1.1stars = 3", screen);
    }

    [Fact]
    public void FallingInTheWaterSplashesThenEndsTheGameAfterASecond()
    {
        Game.Start("Level1.1");
        // The splash must first show on the 70th frame held, and the game over panel start its
        // fade exactly 60 frames, one second, later.
        Assert.DoesNotContain("at Water/Splash", Game.Run("click GameController StartGame", "hold LeftArrow 69"));
        Assert.Contains("at Water/Splash", Game.Run("hold LeftArrow 1"));
        Assert.Contains("anim UIManager/GameOverPanel: \n", Game.Run("frames 59"));
        Assert.Contains("anim UIManager/GameOverPanel: PanelFadeInAnimation", Game.Run("frames 1"));
    }

    [Fact]
    public void PauseStopsTheGameAndResumeGoesOn()
    {
        Game.Start("Level1.1");
        Game.Run("click GameController StartGame", "frames 60", "click PauseButton Pause");
        // While paused, 120 held frames change neither the timer nor the player's x of 0.
        Assert.Contains("TimerText: 59", Game.Run("hold RightArrow 120"));
        Assert.Equal(0, Game.At("Player").x);
        Assert.Contains("TimerText: 58", Game.Run("click GameController ResumeGame", "frames 60"));

        // A level loaded while paused is not frozen.
        Game.Run("click PauseButton Pause", "hold R 1");
        Assert.Contains("TimerText: 59", Game.Run("click GameController StartGame", "frames 60"));
    }

    [Fact]
    public void ButtonsAndKeysMoveBetweenScenes()
    {
        Game.Start("Level1.1");
        // R brings the collected coins back, so the coin at x 2 is on screen again.
        Assert.Contains("at Coin: 2", Game.Run("click GameController StartGame", "hold RightArrow 60", "hold R 1", "frames 1"));
        Assert.StartsWith("scene Level1.2\n", Game.Run("click UIManager NextGame", "frames 1"));
        Assert.StartsWith("scene Level1.2\n", Game.Run("click UIManager ResetGame", "frames 1"));
        // Loads through ChangeScene and UIManager GoToScene get 61 frames before the scene is
        // checked, UIManager's NextGame and ResetGame only one.
        Assert.StartsWith("scene Level1.8\n", Game.Run("click ChangeScene GoToScene Level1.8", "frames 61"));
        Assert.StartsWith("scene WorldSelect\n", Game.Run("click ChangeScene NextLevel", "frames 61"));
        Assert.StartsWith("scene Level1.2\n", Game.Run("click ChangeScene BackToPreviousScene", "frames 61"));
        Assert.StartsWith("scene Menu\n", Game.Run("click UIManager GoToScene Menu", "frames 61"));
        Game.Run("click ChangeScene ExitGame", "frames 61");
        Assert.True(Host.quit);
    }

    [Fact]
    public void WorldSelectShowsTheStarTotal()
    {
        Game.Start("WorldSelect", ("level1.1stars", 3), ("level1.8stars", 2));
        // The saved stars add up: 3 + 2 = 5.
        Assert.Contains("text World1Star: 5 / 24", Game.Run("frames 1"));
    }

    [Fact]
    public void LevelSelectShowsStarsAndUnlockedLevelsLoadsOneAndClears()
    {
        Game.Start("LevelSelect1", ("level1.1stars", 2), ("level1.2", 1));
        string screen = Game.Run("frames 1");
        Assert.Equal(2, Count(screen, "image Level1.1Stars/Star(Clone): star"));
        Assert.Contains("button Level1.2Button: on", screen);
        Assert.Contains("button Level1.3Button: off", screen);
        Assert.DoesNotContain("pref ", Game.Run("click LevelManager ClearData"));
        Assert.StartsWith("scene Level1.2\n", Game.Run("click LevelSelect SelectLevel 2", "frames 61"));
    }

    [Fact]
    public void MusicFadesInPlaysOnAndMuteSilencesAll()
    {
        Game.Start("Menu");
        // After 300 frames, five seconds, some source plays at volume 0.2; after 1560 more, 26
        // seconds, the music is Song2.
        Assert.Contains(" volume=0.2 sound playing", Game.Run("frames 300"));
        Assert.Contains("audio BGMManager: Song2 volume=0.2 sound playing", Game.Run("frames 1560"));
        string screen = Game.Run("click UIManager Mute");
        // The first Mute mutes both the effect and the music source; the second leaves no source
        // muted.
        Assert.Contains("audio SFXManager/CoinCollected: Coin volume=1 mute", screen);
        Assert.Contains("audio BGMManager: Song2 volume=0.2 mute", screen);
        Assert.DoesNotContain(" mute", Game.Run("click UIManager Mute"));
    }

    [Fact]
    public void MenuButtonsShowCreditsLeaderboardAndMoreGames()
    {
        Game.Start("Menu");
        string screen = Game.Run("click UIManager Credit", "click UIManager Rank", "click UIManager MoreGame");
        Assert.Contains("anim UIManager/CreditPanel: PanelFadeInAnimation", screen);
        Assert.Contains("anim UIManager/MenuPanel: PanelFadeOutAnimation", screen);
        // The leaderboard and the store link reach only the console log, through the Social and
        // Application stubs.
        Assert.Contains("leaderboard shown", Game.Log);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.moregames", Game.Log);
    }

    [Fact]
    public void EachSceneIsLoggedAndTheInterstitialLoads()
    {
        Game.Start("Level1.1");
        Game.Run("frames 1");
        Assert.Contains("screen view: Level1.1", Game.Log);
        Assert.Contains("log: HandleInterstitialLoaded event received.", Game.Log);
    }
}
