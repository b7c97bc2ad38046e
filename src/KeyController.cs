/*
 * Key pickup: when the Player enters the trigger, both target objects are hidden and the door and
 * key sounds play.
 */
using UnityEngine;

public class KeyController : MonoBehaviour
{
    public GameObject target1;
    public GameObject target2;

    AudioManager audioManager;
    private void Awake()
    {
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioManager>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            target1.SetActive(false);
            target2.SetActive(false);
            //track dont displayeed path and play gama sound
            audioManager.PlaySFX(audioManager.doorOpening);
            // Both effects start in the same frame and overlap, because PlaySFX uses PlayOneShot.
            audioManager.PlaySFX(audioManager.keyGrab);
        }
    }
}
