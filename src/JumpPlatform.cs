/*
 * Launches any controller that enters upward with a vertical force of jumpMagnitude.
 */
using UnityEngine;

public class JumpPlatform : MonoBehaviour {

    public float jumpMagnitude = 12;
    public void ControllerEnter2D(CharacterController2D controller)
    {
        controller.SetVerticalForce(jumpMagnitude);
    }
}
