/*
 * Plays the background clip on the music source at Start and exposes clips plus PlaySFX, so other
 * scripts that find this component by the Audio tag share one effects source.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    [Header("---------Audio Source---------------")]
    [SerializeField] AudioSource musicSource;
    [SerializeField] AudioSource SFXSource;

    [Header("----------Audio Clips---------------")]
    public AudioClip background;
    public AudioClip doorOpening;
    public AudioClip pressurePlate;
    public AudioClip walking;
    public AudioClip movingBox;
    public AudioClip maskBreaking;
    public AudioClip keyGrab;
    public AudioClip endDownSteps;
    public AudioClip maskPickUp;

    private void Start()
    {
        musicSource.clip = background;
        musicSource.Play();
    }

    public void PlaySFX(AudioClip clip)
    {
        // PlayOneShot lets effects overlap without replacing the source's own clip.
        SFXSource.PlayOneShot(clip);
    }
}
