/*
 * Lets a cat or owner character hit breakable objects it stands next to. Start picks the input
 * button from the serialized character. The 2D trigger callbacks store the nearby target, tint it
 * red or green and set isInteracting. While that flag is true, Update hits the stored target when
 * the button is pressed.
 */
using UnityEngine;

public class ObjectInteraction : MonoBehaviour
{
    private GameplayManager gameplayManager;

    [SerializeField] private PlayerCharacter currentCharacter;

    private Animator animator;
    private Movement movement;
    private GameObject colliderObject;
    private string interactionButton;

    [SerializeField] private float damage;

    public bool playInteractSound;

    // Start is called before the first frame update
    void Start()
    {
        movement = GetComponent<Movement>();
        animator = GetComponent<Animator>();
        gameplayManager = FindObjectOfType<GameplayManager>();

        // The enum has only Cat and Owner, so any non-Cat character uses the OwnerInteract button.
        if (currentCharacter == PlayerCharacter.Cat)
        {
            interactionButton = "CatInteract";
        }
        else
        {
            interactionButton = "OwnerInteract";
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Destroy or hit an object
        if (isInteracting)
        {
            if (Input.GetButtonDown(interactionButton))
            {
                movement.isMoving = false;
                // The object hit is the one stored by the latest trigger entry, with this
                // character passed as the hitter; objects tagged TV also need a BreakableObject
                // component here.
                colliderObject.GetComponent<BreakableObject>().Hit(gameObject);
                animator.SetTrigger("Interact");
                playInteractSound = true;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("BreakableObject") || collision.gameObject.CompareTag("TV"))
        {
            // A newer overlapping object replaces the stored target, so only the most recently
            // entered one can be hit.
            colliderObject = collision.gameObject;
            //Change color to notify that scratching is possible
            colliderObject.GetComponent<SpriteRenderer>().color = Color.red;
            isInteracting = true;
        }
    }

    public bool isInteracting { get; set; }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("BreakableObject") || collision.gameObject.CompareTag("TV"))
        {
            //Change color to inform that scratching is no longer possible
            collision.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
            // This is cleared when any tagged object leaves, not only the stored target.
            isInteracting = false;
        }
    }

    public void SetDamage(float dmg)
    {
        damage = dmg;
    }

    public float GetDamage()
    {
        return damage;
    }

    private enum PlayerCharacter
    {
        Cat = 0,
        Owner = 1
    }
}
