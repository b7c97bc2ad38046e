/*
 * Switches the Animator to the fox-mask override when an object tagged Mask enters the trigger,
 * and to the explorer override on any other entry or when an object tagged Laser leaves.
 */
using UnityEngine;

public class Spritechanger : MonoBehaviour
{
    public AnimatorOverrideController explorer;
    public AnimatorOverrideController foxMask;

    public bool _explorerWasCalled;
    public bool _maskWasCalled;
    AudioManager audioManager;
    private void Awake()
    {
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioManager>();
    }

    public void ExplorerSprite()
    {
        GetComponent<Animator>().runtimeAnimatorController = explorer;
    }
    public void FoxMaskExplorer()
    {
        GetComponent<Animator>().runtimeAnimatorController = foxMask;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Mask"))
        {
            FoxMaskExplorer();
        }
        else { ExplorerSprite(); }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Plays the breaking sound on any exit, whatever the tag, while _maskWasCalled is true.
        if (_maskWasCalled)
        {
            audioManager.PlaySFX(audioManager.maskBreaking);
        }
        if (collision.CompareTag("Laser"))
        { ExplorerSprite(); }
    }
}
