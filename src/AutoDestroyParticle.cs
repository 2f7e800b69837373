/*
 * Destroys its GameObject once its ParticleSystem is no longer playing.
 */
using UnityEngine;

public class AutoDestroyParticle : MonoBehaviour {

	void Update () {
        if(!GetComponent<ParticleSystem>().isPlaying)
        {
            Destroy(gameObject);
        }
	}
}
