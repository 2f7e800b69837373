/// <summary>
/// TYPE1 only patrols; BaseEnemyAI gives the others their reaction on sight.
/// </summary>
public enum ENEMYTYPES
{
    TYPE1,
    TYPE2,
    TYPE3,
    TYPE4,
    TYPE5
}
