/*
 * Exposes a public method that destroys this component's whole GameObject.
 */
using UnityEngine;

public class AutoDestroyGameObject : MonoBehaviour {
    public void Destroy()
    {
        Destroy(gameObject);
    }
}
