/*
 * A Player-tagged collider entering it loses player control and ends the game.
 */
using UnityEngine;

public class EndPoint : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            other.GetComponent<Player>().CanControl = false;
            GameController.Instance.EndGame();
        }
    }
}
