/*
 * On Player-tagged contact, plays the coin sound, adds a key, starts the Des animation and
 * disables its collider.
 */
using UnityEngine;

public class Key : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GameController.sfx["CoinCollected"].Play();
            GameController.Instance.key++;
            GetComponent<Animator>().SetBool("Des", true);
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
