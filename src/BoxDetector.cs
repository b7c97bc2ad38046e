/*
 * Acts as a pressure plate: while an object tagged Box is inside the trigger both target objects
 * are hidden, and they reappear when the box leaves, with the plate sound on each change.
 */
using UnityEngine;

public class BoxDetector : MonoBehaviour
{
    public GameObject target1;
    public GameObject target2;
    AudioManager audioManager;
    private void Awake()
    {
        // Needs an object tagged Audio that carries an AudioManager, since every sound here goes
        // through it.
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioManager>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Box"))
        {
            target1.SetActive(false);
            target2.SetActive(false);
            //track dont displayeed path and play gama sound
            audioManager.PlaySFX(audioManager.pressurePlate);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Box"))
        {
            target1.SetActive(true);
            target2.SetActive(true);
            //track dont displayeed path and play gama sound
            audioManager.PlaySFX(audioManager.pressurePlate);
        }
    }
}
