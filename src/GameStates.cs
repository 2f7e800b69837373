/// <summary>
/// A level starts in GETREADY; its Play button starts PLAYING.
/// </summary>
public enum GameStates
{
    GETREADY,
    PLAYING,
    PAUSE,
    ENDGAME,
    GAMEOVER
}
