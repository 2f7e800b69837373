/*
 * Puts this object's particle renderer on the sorting layer named by LayerName when it starts.
 */
using UnityEngine;

public class SortParticleSystem : MonoBehaviour
{
    public string LayerName = "Particles";

    private void Start()
    {
        particleSystem.renderer.sortingLayerName = LayerName;
    }
}
