using UnityEngine;

public class EnemyDemo : MonoBehaviour
{
    private int health = 2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Lowers health but never below zero. It only logs and removes nothing.
    /// </summary>
    public void ApplyDameLevel()
    {
        if (this.health > 0)
            this.health--;
        if (health == 0)
            Debug.Log("Enemy die");
        Debug.Log("Cham Enemy");
    }
}
