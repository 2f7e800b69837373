/*
 * Plays a playlist on the required AudioSource. Start picks a random first clip and fades in.
 * Update moves to the next clip whenever playback stops and wraps to the first. FadeMusic runs
 * coroutines that ease the volume up to 0.2 or down to silence.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(AudioSource))]
public class MusicManager : MonoBehaviour {

    public static MusicManager Instance;
    public AudioClip[] songs;
    /// <summary>
    /// Starts at 0 whatever clip Start picked, so the next clip played is songs[1] if it exists.
    /// </summary>
    private int currentSong;
    private AudioSource audioMusic;

    // Use this for initialization

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        audioMusic = audio;
    }
	void Start () {
        if (songs.Length > 0)
        {
            audioMusic.clip = songs[Random.Range(0, songs.Length)];
            audioMusic.Play();

        }
        // The fade begins from the AudioSource's current volume; at 0.2 or above the loop does not
        // run.
        FadeMusic(1);
	}
	
	// Update is called once per frame
	void Update () {
	    // isPlaying is also false after Pause(), which advances the playlist too.
	    if(songs.Length > 0 && !audioMusic.isPlaying )
        {
            currentSong++;
            if(currentSong >= songs.Length)
            {
                currentSong = 0;
            }
            audioMusic.clip = songs[currentSong];
            audioMusic.Play();
        }
	}

    public void FadeMusic(int direction)
    {
        if(direction == 1)
        {
            // Started by method name, so the string must match the coroutine name.
            StartCoroutine("FadeInMusic");

            

        }

        else
        {
            StartCoroutine("FadeOutMusic");

        }
    }


    private IEnumerator FadeOutMusic()
    {
        while (audioMusic.volume > .01f)
        {
            audioMusic.volume = Mathf.Lerp(audioMusic.volume, 0, Time.deltaTime);

                // Snaps to 0 below 0.05 because the Lerp steps shrink near zero; e.g. 0.04 goes
                // straight to 0.
                if (audioMusic.volume < 0.05f)
                {
                    audioMusic.volume = 0;
                }

            yield return 0;
        }
    }

    private IEnumerator FadeInMusic(){

        // The target level is 0.2, not full volume.
        while (audioMusic.volume < 0.2f)
        {
           audioMusic.volume = Mathf.Lerp(audioMusic.volume, 0.2f, Time.deltaTime);

            // Snaps to 0.2 above 0.19 so the loop ends instead of creeping closer.
            if (audioMusic.volume > 0.19f)
            {
                audioMusic.volume = 0.2f;
            }

            yield return 0;
        }
    }
}
