/*
 * Mutes or unmutes, in one static call, every audio source under the object holding
 * RCCCarControllerV2, the source on each object tagged CarAI, and the sources on the objects named
 * Music and RCCSoundsPrefab.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    public static void MuteAudio(bool mute)
    {
        GameObject truck = FindObjectOfType<RCCCarControllerV2>().gameObject;
        GameObject[] cars = GameObject.FindGameObjectsWithTag("CarAI");
        AudioSource[] audioSources = truck.GetComponentsInChildren<AudioSource>();

        foreach (AudioSource audioSource in audioSources)
        {
            audioSource.mute = mute;
        }

        foreach (GameObject c in cars)
        {
            // Tagged cars without an AudioSource are skipped.
            if (c.GetComponent<AudioSource>())
                c.GetComponent<AudioSource>().mute = mute;
        }

        GameObject.Find("Music").GetComponent<AudioSource>().mute = mute;
        GameObject.Find("RCCSoundsPrefab").GetComponent<AudioSource>().mute = mute;

        
    }
}
