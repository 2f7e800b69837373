/*
 * Prints a message when a Player-tagged controller enters it.
 */
using UnityEngine;

public class BrokenPlatform : MonoBehaviour {

    public void ControllerEnter2D(CharacterController2D controller)
    {
        if (controller.tag == "Player")
            print("broke");
    }
}
