using UnityEngine;

public class Health : MonoBehaviour
{
    public int HealthPoint = 3;
    public bool canBeDamaged = true;

    public bool IsDead
    {
        get { return HealthPoint <= 0; }
    }

    /// <summary>
    /// Does nothing while canBeDamaged is false, as while an enemy defends.
    /// </summary>
    public void InstantKill()
    {
        if (canBeDamaged)
            HealthPoint = 0;
    }
}
