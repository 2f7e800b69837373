/*
 * A controller entering bounces up by jumpMagnitude, and the parent's Health is instantly killed.
 */
using UnityEngine;

public class EnemyHead : MonoBehaviour {
    public float jumpMagnitude = 12;
    public void ControllerEnter2D(CharacterController2D controller)
    {
        controller.SetVerticalForce(jumpMagnitude);
        this.GetComponentInParent<Health>().InstantKill();
    }
}
