/*
 * Plays the menu, error and done clips through the AudioSource that Awake finds on this object.
 * Each call plays its clip once with PlayOneShot, so sounds may overlap.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    public static SoundsManager instance;

    AudioSource audioSource;

    public AudioClip menuButtonSound;
    public AudioClip errorSound;
    public AudioClip doneSound;

    void Awake()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayMenuButtonSound()
    {
        audioSource.PlayOneShot(menuButtonSound);
    }

    public void PlayErrorSound()
    {
        audioSource.PlayOneShot(errorSound);
    }

    public void PlayDoneSound()
    {
        audioSource.PlayOneShot(doneSound);
    }
}
