using System.Collections.Generic;
using UnityEngine;

public class MusicScript : MonoBehaviour
{
    public List<AudioClip> musicClips;
    AudioSource aS;
    int cM;
    int cm;

    void Start()
    {
        aS = GetComponent<AudioSource>();
        aS.volume = 0.1f * GameSaver.LoadSettings()[2];
        cm = musicClips.Count - 1;
        cM = Random.Range(0, musicClips.Count);
        InvokeRepeating("MusicCheck", 1, 2);
    }

    void MusicCheck()
    {
        if (!aS.isPlaying)
        {
            cM++;
            if (cM > cm)
            {
                cM = 0;
            }
            aS.clip = musicClips[cM];
            aS.Play();
        }
    }
}
