/// <summary>
/// Each member is the name of a BaseEnemyAI coroutine.
/// </summary>
public enum ENEMYSTATES
{
    IDLE,
    PATROL,
    ENRAGE,
    ATTACK,
    DEFEND,
    JUMP
}
