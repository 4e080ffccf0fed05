/*
 * Moves a cat or owner character horizontally from its own input axis, clamping x between minX and
 * maxX and flipping the sprite by negating its original x scale. The public canMove flag gates
 * both movement and flipping; the Kill and Regain methods toggle it, and
 * RegainMovementAndSpriteFlip instead starts the TV death animation when the TV-tagged object's
 * health has reached zero. isMoving mirrors the Run animator bool, and two methods set
 * GameplayManager.isBreaking.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    private Animator animator;
    [SerializeField] private PlayerCharacter currentCharacter;
    private ObjectInteraction oi;
    private float horizontalMovement;
    private GameObject tv;

    [SerializeField] private float height;
    [SerializeField] private float speed;
    [SerializeField] private float minX;
    [SerializeField] private float maxX;
    public bool isMoving { get; set; }
    public bool inStairs { get; set; } = false;
    bool facingRight;
    /// <summary>
    /// Original x scale as authored; facing left uses its negation.
    /// </summary>
    float ogXScale;

    private enum PlayerCharacter
    {
        Cat,
        Owner
    }

    // Start is called before the first frame update
    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
        oi = GetComponent<ObjectInteraction>();
        // Captured once so repeated flips alternate between the same two scales rather than
        // compounding.
        ogXScale = transform.localScale.x;

        tv = GameObject.FindGameObjectWithTag("TV");
    }

    // Update is called once per frame
    void Update()
    {
        if (currentCharacter == PlayerCharacter.Cat)
        {
            horizontalMovement = Input.GetAxisRaw("CatMovement");
        }
        else
        {
            horizontalMovement = Input.GetAxisRaw("OwnerMovement");
        }

        Debug.Log("Before change" + facingRight.ToString());

        // changes direction if needed
        if (facingRight && canMove)
        {
            // facingRight was set on the previous frame, so the flip trails a direction change by
            // one frame.
            transform.localScale = new Vector3(ogXScale, transform.localScale.y, transform.localScale.z);
        }
        else if (canMove)
        {
            transform.localScale = new Vector3(-ogXScale, transform.localScale.y, transform.localScale.z);
        }

        // moves the player
        if (canMove)
        {
            // Example: x 2, axis 1, speed 3, deltaTime 0.02 gives 2.06, which is then clamped into
            // minX..maxX.
            float newX = Mathf.Clamp(transform.localPosition.x + (horizontalMovement * speed * Time.deltaTime), minX, maxX);
            transform.localPosition = new Vector3(newX, transform.localPosition.y, transform.localPosition.z);
        }

        Debug.Log("After change" + facingRight.ToString());

        // A zero axis leaves facingRight unchanged, so the character keeps its last facing while
        // idle.
        if (horizontalMovement != 0)
        {
            if (RunningRight(horizontalMovement))
            {
                facingRight = true;
            }
            else
            {
                facingRight = false;
            }

            animator.SetBool("Run", true);
            isMoving = true;
        }
        else
        {
            animator.SetBool("Run", false);
            isMoving = false;
        }
    }

    // returns if the player is moving left or right
    private bool RunningRight(float input)
    {
        if (input > 0)
        {
            return true;
        }

        return false;
    }

    // Gets the height of the player
    public float GetHeight()
    {
        return height;
    }

    // Stops the player movement using the movement script, used for animations
    public void KillMovementAndSpriteFlip()
    {
        canMove = false;
    }

    public void SetIsBreakingFalse()
    {
        FindObjectOfType<GameplayManager>().isBreaking = false;
    }

    public void SetIsBreakingTrue()
    {
        FindObjectOfType<GameplayManager>().isBreaking = true;
    }

    public void RegainMovementAndSpriteFlip()
    {
        // A dead TV keeps canMove false and hands control to the Owner's TVKill trigger.
        if (tv.GetComponent<BreakableObject>().health <= 0)
        {
            tv.GetComponent<BreakableObject>().StartTvDeathAnimation();
        }
        else
        {
            canMove = true;
        }
    }

    public void RegainMovement()
    {
        canMove = true;
    }

    public bool canMove = true;
}
