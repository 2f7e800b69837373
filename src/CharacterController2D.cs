using UnityEngine;

/// <summary>
/// Collisions of the last frame, set anew each frame.
/// </summary>
public class ControllerState2D
{
    public bool isCollidingLeft;
    public bool isCollidingRight;
    public bool isCollidingBelow;
    public bool isCollidingAbove;
}

/// <summary>
/// Moves its object by its velocity under gravity and stops it at colliders of platformMask, with
/// two rays from the edges of its box in each moving direction. What it stands on gets
/// ControllerEnter2D on the frame it lands or steps onto it, then ControllerStay2D.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class CharacterController2D : MonoBehaviour
{
    private const float SkinWidth = .02f;
    public LayerMask platformMask;
    public float gravity = -25f;
    public float jumpMagnitude = 12f;
    private Vector2 velocity;
    private BoxCollider2D box;
    private GameObject standingOn;

    public ControllerState2D State { get; private set; }

    public Vector2 Velocity
    {
        get { return velocity; }
    }

    public bool CanJump
    {
        get { return State.isCollidingBelow; }
    }

    void Awake()
    {
        box = GetComponent<BoxCollider2D>();
        State = new ControllerState2D();
    }

    public void SetHorizontalForce(float x)
    {
        velocity.x = x;
    }

    public void SetVerticalForce(float y)
    {
        velocity.y = y;
    }

    public void EnemyJump()
    {
        SetVerticalForce(jumpMagnitude);
    }

    void LateUpdate()
    {
        // Nothing moves while the game is paused.
        if (Time.deltaTime == 0)
            return;
        velocity.y += gravity * Time.deltaTime;
        Vector2 delta = velocity * Time.deltaTime;
        State = new ControllerState2D();

        if (Cast(new Vector2(Mathf.Sign(delta.x), 0), ref delta.x) != null)
        {
            State.isCollidingRight = velocity.x > 0;
            State.isCollidingLeft = velocity.x < 0;
        }
        transform.position += new Vector3(delta.x, 0, 0);

        Collider2D hit = Cast(new Vector2(0, Mathf.Sign(delta.y)), ref delta.y);
        transform.position += new Vector3(0, delta.y, 0);
        if (hit != null)
        {
            State.isCollidingBelow = velocity.y < 0;
            State.isCollidingAbove = velocity.y > 0;
            velocity.y = 0;
        }

        GameObject ground = State.isCollidingBelow ? hit.gameObject : null;
        if (ground != null)
            ground.SendMessage(ground == standingOn ? "ControllerStay2D" : "ControllerEnter2D", this);
        standingOn = ground;
    }

    /// <summary>
    /// Shortens move to the free distance in direction and returns the collider that stops it.
    /// </summary>
    private Collider2D Cast(Vector2 direction, ref float move)
    {
        Bounds bounds = box.bounds;
        Vector2 inner = new Vector2(bounds.extents.x - SkinWidth, bounds.extents.y - SkinWidth);
        float distance = Mathf.Abs(move);
        Collider2D hit = null;
        for (int side = -1; side <= 1; side += 2)
        {
            Vector2 origin = new Vector2(bounds.center.x + (direction.x + direction.y * side) * inner.x,
                                         bounds.center.y + (direction.y + direction.x * side) * inner.y);
            RaycastHit2D ray = Physics2D.Raycast(origin, direction, distance + SkinWidth, platformMask);
            if (ray && ray.distance - SkinWidth < distance)
            {
                distance = Mathf.Max(ray.distance - SkinWidth, 0);
                hit = ray.collider;
            }
        }
        move = distance * Mathf.Sign(move);
        return hit;
    }
}
