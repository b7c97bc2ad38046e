using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Input is read every frame and applied on physics steps.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    //How fast does the player move when they press a key
    public float WalkSpeed = 5f;
    public InputActionAsset InputActions;

    private InputAction m_moveAction; //This allows me to use Walk controls
    private Vector2 m_moveAmt; //Movement Amount also needed for above controls
    private Vector3 lastpos;

    // Componants to get the animation values
    Rigidbody2D m_rigidbody;
    private Animator m_animator;

    //< Controls >
    //Input from player are used with the generated 'Inpaute Controls'
    void OnEnable()
    {
        // The map is looked up by name, so renaming "Player" in the asset breaks this.
        InputActions.FindActionMap("Player").Enable();
    }
    void OnDisable()
    {
        InputActions.FindActionMap("Player").Disable();
    }

    //< Key funcitions >
    private void Awake()
    {
        //The movement controls
        m_moveAction = InputSystem.actions.FindAction("Move");
        // Animation componant
        m_animator = GetComponent<Animator>();
        m_rigidbody = GetComponent<Rigidbody2D>();
    }

    //Read the movement input every frame.
    void Update()
    {
        // Only the latest value is used by the next FixedUpdate.
        m_moveAmt = m_moveAction.ReadValue<Vector2>();
    }

    private void FixedUpdate()
    {
        Walking();
    }

    void Walking()
    {
        m_animator.SetFloat("Speed", m_moveAmt.y);
        m_animator.SetBool("isWalking", m_moveAmt.x != 0 || m_moveAmt.y != 0);
        //Updating m_rigidbody to move player in the direction of movement, multiplied by Time.fixedDeltaTime. This is code used to make the player move.
        var diff = m_moveAmt * WalkSpeed * Time.fixedDeltaTime;
        // MovePosition moves the body on the physics update rather than setting the transform.
        m_rigidbody.MovePosition(m_rigidbody.position + diff);
        m_animator.SetFloat("InputX", m_moveAmt.x);
        m_animator.SetFloat("InputY", m_moveAmt.y);
    }
}
