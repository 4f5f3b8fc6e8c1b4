/*
 * Static methods act on the last-awakened instance. PlayBeep starts or stops its AudioSource, and
 * PlayAir plays the air clip once.
 */
using System.Collections;
using UnityEngine;

public class RCCSounds : MonoBehaviour
{
    public AudioClip[] engineClips;
    public AudioClip engineStartClip;
    public AudioClip skidClip;

    public AudioClip[] gearShiftingClips;

    public AudioClip[] crashClips;

    public AudioClip airClip;

    /// <summary>
    /// Static, so every caller shares the source of whichever instance ran Awake last.
    /// </summary>
    static AudioSource audioSource;

    public bool startPlayAir = false;

    static RCCSounds rccSounds;

    public void Awake()
    {
        rccSounds = this;
        audioSource = GetComponent<AudioSource>();
    }

    public static void PlayBeep(bool playBeep)
    {
        if (playBeep)
        {
            audioSource.Play();
        }
        else
        {
            audioSource.Stop();
        }
    }

    /// <summary>
    /// startPlayAir works as a 2-second lock. Calls during that window are ignored, so the air
    /// sound never overlaps itself.
    /// </summary>
    public static void PlayAir()
    {
        if (!rccSounds.startPlayAir)
        {
            rccSounds.StartCoroutine("StartPlayAir");
        }
    }

    public IEnumerator StartPlayAir()
    {
        startPlayAir = true;
        audioSource.PlayOneShot(airClip);
        yield return new WaitForSeconds(2);
        startPlayAir = false;
    }
}
