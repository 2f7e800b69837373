/*
 * Eases an orthographic camera toward the player and leans ahead in the player's facing direction.
 * It then clamps the camera so the view stays inside boundBox.
 */
using UnityEngine;

public class CameraSmoothFollow : MonoBehaviour
{
    public Transform player;
    public BoxCollider2D boundBox;
    public bool isFollowing { get; set; }
    public Vector2 margin = new Vector2(0.2f, 0.2f);
    public Vector2 smoothing = new Vector2(2f, 2f);
    public float cameraOffset = 2f;
    private Vector3 min,max;
    // Use this for initialization
    public void Start()
    {
        if (boundBox == null || player == null)
        {
            Debug.LogError("Setup Error: Boundbox or Player cannot be null");
            return;
        }
        isFollowing = true;
        // Bounds are read once here; moving or resizing boundBox later has no effect.
        min = boundBox.bounds.min;
        max = boundBox.bounds.max;
    }

    // Update is called once per frame
    public void Update()
    {
        var x = transform.position.x;
        var y = transform.position.y;
        bool playerIsFaceRight = player.localScale.x > 0f;
        if (isFollowing)
        {
            // Outside the margin dead zone the camera lerps toward the player; inside it, the
            // camera holds.
            if (Mathf.Abs(x - player.position.x) > margin.x)
            {
                x = Mathf.Lerp(x, player.position.x, Time.deltaTime * smoothing.x);
            }
            // Look-ahead nudge: at 60 fps with smoothing 2 and offset 2, x moves about 0.067 units
            // per frame toward the facing side.
            x = Mathf.Lerp(x, (playerIsFaceRight) ? x + cameraOffset : x - cameraOffset, Time.deltaTime * smoothing.x);
            if (Mathf.Abs(y - player.position.y) > margin.y)
            {
                y = Mathf.Lerp(y, player.position.y, Time.deltaTime * smoothing.y);
            }
        }
        var camera = GetComponent<Camera>();
        // Half the view width: orthographicSize 5 on a 16:9 screen gives about 8.9 units, kept
        // clear of each box edge.
        float cameraWidth = camera.orthographicSize * ((float)Screen.width / Screen.height);
        x = Mathf.Clamp(x, min.x + cameraWidth, max.x - cameraWidth);
        y = Mathf.Clamp(y, min.y + camera.orthographicSize, max.y - camera.orthographicSize);
        transform.position = new Vector3(x, y, transform.position.z);

    }
}
