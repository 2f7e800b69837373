/*
 * Moves background layers opposite to this object's horizontal motion each frame, easing each one
 * toward its target with Lerp. lastPosition is refreshed after the loop so only per-frame movement
 * counts.
 */
using UnityEngine;

public class BackgroundParallax : MonoBehaviour {

    public Transform[] backgrounds;
    public float parallaxScale;
    public float parallaxReductionFactor;
    public float smoothing;
    private Vector3 lastPosition;
	// Use this for initialization
	void Start () {
        lastPosition = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        float distance = (lastPosition.x - this.transform.position.x) * parallaxScale;
        for (int i = 0; i < backgrounds.Length; i++)
        {
            // Layer i moves by distance × (i·parallaxReductionFactor + 1); with a factor of 0.5,
            // layer 0 moves 1× and layer 2 moves 2×.
            float backPos = backgrounds[i].position.x + distance * (i * parallaxReductionFactor + 1);
            backgrounds[i].position = Vector3.Lerp(backgrounds[i].position,
                                                  new Vector3(backPos, backgrounds[i].position.y, backgrounds[i].position.z),
                                                    Time.deltaTime * smoothing);
        }
        lastPosition = this.transform.position;
	}
}
