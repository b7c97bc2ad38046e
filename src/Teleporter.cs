using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Teleporter : MonoBehaviour
{
    //Allows the player float time before going to next level
    [SerializeField] private float LevelLoadDelay = 2f;

    /// <summary>
    /// Any collider entering starts the load.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Once two float timer is done go to the next level.
        StartCoroutine(LoadNextLevel());
    }

    IEnumerator LoadNextLevel()
    {
        //Allows the two floats to have a wait time. 
        yield return new WaitForSecondsRealtime(LevelLoadDelay);
        // This line changes the SceneManagement to the next one upon the activation and float timers are done. Then it changes scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
