/*
 * Opens for a Player-tagged collider while a key is held. One key is spent at once, and after
 * timeDelayOpen seconds the door animates open and its box collider is disabled.
 */
using UnityEngine;

public class Door : MonoBehaviour {
    private Animator _Anim;
    public float timeDelayOpen = 1f;
	// Use this for initialization
	void Start () {
        _Anim = GetComponent<Animator>();
	}

	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
            if (GameController.Instance.key > 0)
            {
                if (GameController.Instance.key > 0)
                    GameController.Instance.key--;
                // Invoked by name, so renaming setAnimation breaks the delayed open.
                Invoke("setAnimation", timeDelayOpen);
            }
    }
    void setAnimation()
    {
        _Anim.SetBool("Open", true);
        GetComponent<BoxCollider2D>().enabled = false;
    }
}
