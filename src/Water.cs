/*
 * A water trigger. When the Player enters, a splash effect appears at the player's x position, the
 * player moves to the Background sorting layer and loses control, and one second later
 * GameController runs game over.
 */
using UnityEngine;

public class Water : MonoBehaviour {

    public GameObject effectWater;

    private Vector3 point;

    void Start() {
        effectWater.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "Player")
        {
            point = other.gameObject.GetComponent<Transform>().position ;

          effectWater.SetActive(true);
          // Only x follows the player; the effect keeps its own height and depth.
          effectWater.transform.position = new Vector3(point.x, effectWater.transform.position.y, effectWater.transform.position.z);
          other.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Background";
          other.GetComponent<Player>().CanControl = false;
          // Each entry by the Player schedules another call, so re-entering within the second
          // calls GameOver twice.
          Invoke("CallEndGame", 1f);
        }
    }

    private void CallEndGame()
    {
      GameController.Instance.GameOver();
    }
}
