/*
 * Returns to the scene six build indices before the active one, so index 7 loads index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoBackMainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex)-6);

    }
}
