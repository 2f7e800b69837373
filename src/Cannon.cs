/*
 * Fires rocket prefabs while the cannon is on screen. Becoming visible schedules Shoot every
 * timeDelay seconds, and becoming invisible cancels the schedule.
 */
using UnityEngine;

public class Cannon : MonoBehaviour {

    public GameObject RocketCannon;
    public Transform PointStart;

    Animator anim;




    public float timeDelay = 3;
    public float speedRocket = 5;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
	}

    void OnBecameInvisible()
    {
        enabled = false;
        CancelInvoke("Shoot");
    }

    void OnBecameVisible()
    {
        enabled = true;
        // The first shot comes 0.1 s after becoming visible; timeDelay is read only here, so a
        // change applies from the next visibility change.
        InvokeRepeating("Shoot", 0.1f, timeDelay);
        IsInvoking();
    }
	
    void Shoot()
    {
        anim.SetTrigger("Fire");
        GameObject clone = (GameObject)Instantiate(RocketCannon, PointStart.position, transform.localRotation);
        // The rocket needs a Rigidbody2D and moves along the cannon's right axis at speedRocket
        // units per second.
        clone.rigidbody2D.velocity = transform.right * speedRocket;
    }

}
