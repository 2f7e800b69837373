/*
 * Singleton that counts objects tagged Coin at start into maxCointAmount; coinAmount and
 * elapseTime are fields for other code to read or set.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

    public static ScoreManager Instance;
    public int coinAmount;
    public int maxCointAmount;
    public float elapseTime = 60;

    // Use this for initialization

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }


    }
    void Start () {
      // FindGameObjectsWithTag returns only active objects, so inactive coins are not counted.
      maxCointAmount = GameObject.FindGameObjectsWithTag("Coin").Length;
	}

    public void UpdateTotalScore()
    {
    }
}
