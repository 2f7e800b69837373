/*
 * Spins about the z axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class Mace : MonoBehaviour {

    public float rotationSpeed = 100;

    void Update()
    {
        transform.Rotate(rotationSpeed * Vector3.forward * Time.deltaTime);
    }
}
