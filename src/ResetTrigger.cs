/*
 * Reloads the active scene by name when the gamepad's north face button or the keyboard space bar
 * is pressed, using two standalone button actions that are created and enabled in Awake and
 * disabled in OnDestroy.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class ResetTrigger : MonoBehaviour
{
    // InputActionAsset
    public InputActionAsset InputActions;

    //Restarts the level
    private InputAction m_resetAction;
    private Scene startScene;
    private InputAction xboxA, pressSpace;

    private void OnEnable()
    {
        InputActions.FindActionMap("Player").Enable();
    }

    private void Awake()
    {
        m_resetAction = InputSystem.actions.FindAction("Interact");

        //Controller friendly
        xboxA = new InputAction(type: InputActionType.Button, binding: "<Gamepad>/buttonNorth");
        // Performed fires once per press, so each press asks for one reload.
        xboxA.performed += ctx => RestartCurrentScene();
        xboxA.Enable();

        //Keyboard
        pressSpace = new InputAction(type: InputActionType.Button, binding: "<Keyboard>/space");
        pressSpace.performed += ctx => RestartCurrentScene();
        pressSpace.Enable();
    }

    private void OnDestroy()
    {
        xboxA.Disable();
        pressSpace.Disable();
    }

    public void RestartCurrentScene()
    {
        // Loading by name reloads the active scene and recreates its objects.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
