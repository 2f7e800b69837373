/*
 * Registers each child AudioSource in GameController.sfx under its GameObject name, so sounds can
 * be looked up by name.
 */
using UnityEngine;

public class SFXManager : MonoBehaviour {

    AudioSource[] sources;

    // Use this for initialization
    void Start () {
        // Relies on GameController.Awake having created the dictionary; Awake calls run before
        // Start calls in a loaded scene.
        sources = GetComponentsInChildren<AudioSource>();
        for(int i = 0; i < sources.Length ; i++)
        {
            // Indexer assignment: a duplicate name replaces the earlier entry instead of throwing.
            GameController.sfx[sources[i].gameObject.name] = sources[i];
            DontDestroyOnLoad(sources[i]);
        }
	}

 
}
