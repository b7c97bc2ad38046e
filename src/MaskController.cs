/*
 * Hides both targets and plays the pickup sound when an object tagged Mask enters the trigger, and
 * shows them again with the breaking sound when an object tagged Laser leaves it. The shared
 * AudioManager is found by the Audio tag in Awake.
 */
using UnityEngine;

public class MaskController : MonoBehaviour
{
    public GameObject target1;
    public GameObject target2;
    AudioManager audioManager;
    public bool _maskWasCalled;
    private void Awake()
    {
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioManager>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Mask"))
        {
            target1.SetActive(false);
            target2.SetActive(false);
            //track dont displayeed path and play gama sound
            audioManager.PlaySFX(audioManager.maskPickUp);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Laser"))
        {
            target2.SetActive(false);
            // After these three lines both targets end up active.
            target1.SetActive(true);
            target2.SetActive(true);
            //track dont displayeed path and play gama sound
            audioManager.PlaySFX(audioManager.maskBreaking);
        }
    }
}
