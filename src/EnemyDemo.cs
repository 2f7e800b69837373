using UnityEngine;

public class EnemyDemo : MonoBehaviour
{
    private int heath = 2;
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
        if (this.heath > 0)
            this.heath--;
        if (heath == 0)
            Debug.Log("Enemy die");
        Debug.Log("Cham Enemy");
    }
}
