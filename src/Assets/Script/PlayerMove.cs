/*
 * Moves the player through its Rigidbody while the camera's MenuSen flag is off, and ties walking
 * sound and a camera animation to that motion. FixedUpdate turns input into X and Z, and Update
 * then uses them to mute or unmute the footsteps and to feed the Animator parameter x. Sprint
 * changes speed on Left Shift, and a KillZone trigger plays the Death animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMove : MonoBehaviour
{
    [SerializeField] private float speed;

    public float X;
    public float Z;

    [SerializeField] private Vector3 Move;
    [SerializeField] private Rigidbody playerRb;
    [SerializeField] private float JumpForce;
    [SerializeField] private Transform pointJump;
    [SerializeField] private float radius;
    [SerializeField] private LayerMask layerGround;
    [SerializeField] private bool IsGrounded;
    [SerializeField] private AudioSource soundWalk;
    [SerializeField] private float plusSpeed;
    [SerializeField] private Animator anim;
    [SerializeField] private Animator animDeath;

    [SerializeField] private CameraScript cam;

    private void FixedUpdate()
    {
        if (!cam.MenuSen)
        {
            X = Input.GetAxis("Horizontal") * speed * Time.fixedDeltaTime;
            Z = Input.GetAxis("Vertical") * speed * Time.fixedDeltaTime;

            Move = transform.right * X + transform.forward * Z;

            // Keeping the current vertical velocity leaves gravity and falling to the physics
            // engine; only the horizontal components come from input.
            playerRb.velocity = new Vector3(Move.x, playerRb.velocity.y, Move.z);
        }
    }
    private void Awake()
    {
        playerRb = GetComponent<Rigidbody>();
        soundWalk = GetComponent<AudioSource>();
        anim = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>();
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraScript>();
    }
    private void Start()
    {
        soundWalk.mute = true;
    }
    private void Jump()
    {
    }

    void Update()
    {
        Sprint();

        if (Mathf.Abs(X) > 0|| Mathf.Abs(Z) > 0)
        {
            soundWalk.mute = false;
        }
        else if (Mathf.Abs(X) <= 0 || Mathf.Abs(Z) <= 0)
        {
            soundWalk.mute = true;
        }

        anim.SetFloat("x", Z);
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawSphere(pointJump.position, radius);                //Debug for Ground Check 
    }

    //Sprint MOve player
    private void Sprint()
    {
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            // Speed rises by plusSpeed on the press frame and drops by the same amount on release,
            // so a speed of 5 with plusSpeed 3 becomes 8 while Shift is held.
            speed += plusSpeed;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            speed -= plusSpeed;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("KillZone"))
        {
            animDeath.Play("Death");
        }
    }
}
