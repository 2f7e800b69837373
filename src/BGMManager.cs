/*
 * Keeps the object's AudioSource and offers private fade-in, fade-out and mute-toggle operations
 * on it. The fades are coroutines that move the volume a step each frame until they pass a cutoff.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(AudioSource))]

public class BGMManager : MonoBehaviour {

    AudioSource audioMusic;
    // Use this for initialization
    void Start () {
        // audio is the legacy shortcut to this object's AudioSource, which RequireComponent
        // guarantees is present.
        audioMusic = audio;
    }

    private void FadingMusic(bool direction)
    {
        if(direction == true)
        {
            StartCoroutine(FadeIn());
        }
        else
            StartCoroutine(FadeOut());

        // StartCoroutine runs the fade up to its first yield, so this clamp runs once, after the
        // first step only.
        audioMusic.volume = Mathf.Clamp01(audioMusic.volume);
    }

    private IEnumerator FadeIn()
    {
        while (audioMusic.volume <= 0.9f) //play bgm
        {
            // Lerp by deltaTime closes a fraction of the remaining gap, e.g. 0.5 at deltaTime 0.02
            // becomes 0.51, so steps shrink as the volume nears the 0.9 cutoff.
            audioMusic.volume = Mathf.Lerp(audioMusic.volume, 1, Time.deltaTime);
            yield return null;
        }
        yield break;
    }

    private IEnumerator FadeOut()
    {
        while (audioMusic.volume >= 0.01f) //stop bgm
        {
            // The same easing toward 0 ends once the volume drops below 0.01.
            audioMusic.volume = Mathf.Lerp(audioMusic.volume, 0, Time.deltaTime);
            yield return null;
        }
        yield break;
    }

    private void ToggleMusic()
    {
        if (audioMusic.mute == true)
        {
            audioMusic.mute = false;
        }
        else
        {
            audioMusic.mute = true;
        }
    }
}
