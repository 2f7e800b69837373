using UnityEngine;

/// <summary>
/// Moves and jumps by the arrow keys and Space or the on-screen buttons, only while CanControl is
/// true. It faces its walking direction by the sign of its x scale.
/// </summary>
public class Player : MonoBehaviour
{
    public bool CanControl;
    public float speed = 5;
    public TouchButton leftButton;
    public TouchButton rightButton;
    public TouchButton jumpButton;
    private CharacterController2D controller;

    void Awake()
    {
        controller = GetComponent<CharacterController2D>();
    }

    void Update()
    {
        float direction = 0;
        if (CanControl && Pressed(KeyCode.LeftArrow, leftButton))
            direction = -1;
        if (CanControl && Pressed(KeyCode.RightArrow, rightButton))
            direction = 1;
        controller.SetHorizontalForce(speed * direction);
        if (direction != 0)
            transform.localScale = new Vector3(direction * Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);

        if (CanControl && Pressed(KeyCode.Space, jumpButton) && controller.CanJump)
            controller.SetVerticalForce(controller.jumpMagnitude);
    }

    private bool Pressed(KeyCode key, TouchButton button)
    {
        return Input.GetKey(key) || (button != null && button.isTouching);
    }
}
