/*
 * Reads the brick's Health each frame and maps remaining points to animator states. At zero or
 * below it disables the collider, sets the break animation and destroys the brick half a second
 * later.
 */
using UnityEngine;

public class Brick : MonoBehaviour {
    Health health;
    Animator anim;
    // Use this for initialization
	void Start () {
        health = GetComponent<Health>();
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        if (health.HealthPoint <= 0)
            Destroy(this.gameObject, .5f);
        SetAnimation();
	}
    void LateUpdate()
    {
       
    }

    void SetAnimation()
    {

        // Only 2 and 1 change state; other positive values leave the animator as it is.
        if (health.HealthPoint == 2)
        {

            anim.SetInteger("state", 1);
        }
        if (health.HealthPoint == 1)
        {

            anim.SetInteger("state", 2);
        }
        if (health.HealthPoint <= 0)
        {
            GetComponent<BoxCollider2D>().enabled = false;
            anim.SetBool("active",true);
        
        }
        
    }
    public void ControllerStay2D(CharacterController2D controller)
    {

    }
}
