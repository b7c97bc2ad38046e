/*
 * Swaps the Animator's controller between the explorer and fox-mask override controllers; callers
 * pick the look by calling either public method.
 */
using UnityEngine;

public class SpriteChanger : MonoBehaviour
{
    public AnimatorOverrideController explorer;
    public AnimatorOverrideController foxMask;
    public void ExplorerSprite()
    {
        GetComponent<Animator>().runtimeAnimatorController = explorer;
    }
    public void FoxMaskExplorer()
    {
        GetComponent<Animator>().runtimeAnimatorController = foxMask;
    }
}
