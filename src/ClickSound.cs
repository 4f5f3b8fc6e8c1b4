/*
 * Plays the click clip through a static call. The most recently enabled instance is the one used,
 * so one must be enabled before Click.
 */
using UnityEngine;

public class ClickSound : MonoBehaviour {

    private AudioSource audioSource;
    public AudioClip clickAudioClip;

    private static ClickSound clickSound;

    public void OnEnable()
    {
        clickSound = this;
        audioSource = GetComponent<AudioSource>();
    }

    public static void Click()
    {
        clickSound.audioSource.PlayOneShot(clickSound.clickAudioClip);
    }
}
