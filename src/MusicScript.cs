/*
 * Loops through the clip list. After 1 second, and every 2 seconds after that, it checks whether
 * anything is playing and if not plays the next clip, wrapping to 0. Volume is a tenth of the
 * third saved settings value.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicScript : MonoBehaviour
{
    public List<AudioClip> musicClips;
    AudioSource audioSource;
    int currentClip;
    int lastClip;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.volume = 0.1f * GameSaver.LoadSettings()[2];
        lastClip = musicClips.Count - 1;
        // The index is incremented before the first play, so the first clip heard is the one after
        // this random pick.
        currentClip = Random.Range(0, musicClips.Count);
        InvokeRepeating("MusicCheck", 1, 2);
    }

    void MusicCheck()
    {
        if (!audioSource.isPlaying)
        {
            currentClip++;
            if (currentClip > lastClip)
            {
                currentClip = 0;
            }
            audioSource.clip = musicClips[currentClip];
            audioSource.Play();
        }
    }
}
