/*
 * Keeps the first HeartManager to wake as Instance, holding the player's Health.
 */
using UnityEngine;

public class HeartManager : MonoBehaviour
{
    public static HeartManager Instance;
    public Health playerHealth;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
}
