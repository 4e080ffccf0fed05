/*
 * Moves a cat or owner character onto the partner stair's landing when it presses its interact
 * button inside this stair's trigger. Trigger entry records the character and shows the open
 * sprite. Exit by that same character shows the closed sprite. Update checks the character's tag
 * each frame to choose the button.
 */
using UnityEngine;

public class Stair : MonoBehaviour
{
    [SerializeField] private Transform partnerTransform;

    private Vector3 offset = Vector3.zero;

    private float heightOffset;

    private bool isInteracting;
    private GameObject interactObject;

    [SerializeField] private Sprite open;
    [SerializeField] private Sprite closed;

    // Update is called once per frame
    void Update()
    {
        if (isInteracting)
        {
            string inputKey;

            if (interactObject.CompareTag("Cat"))
            {
                inputKey = "CatInteract";
            }
            else
            {
                inputKey = "OwnerInteract";
            }

            if (interactObject.CompareTag("Cat") || interactObject.CompareTag("Owner"))
            {
                if (Input.GetButtonDown(inputKey))
                {
                    //Take height of the character and calculate position offset to place character on top of stairs landing at y position
                    heightOffset = interactObject.GetComponent<Movement>().GetHeight()/2f;
                    // Half the character height lifts its center so its bottom sits at the
                    // partner's y; e.g. height 2 at partner y 3 gives y 4, while z keeps the
                    // character's own value.
                    offset = new Vector3(partnerTransform.position.x, partnerTransform.position.y + heightOffset, interactObject.transform.position.z);
                    interactObject.transform.position = offset;
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Cat") || collision.gameObject.CompareTag("Owner"))
        {
            interactObject = collision.gameObject;
            isInteracting = true;
            GetComponent<SpriteRenderer>().sprite = open;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Only the stored character's exit counts, so another one leaving doesn't close the stair.
        if (collision.gameObject == interactObject)
        {
            isInteracting = false;
            GetComponent<SpriteRenderer>().sprite = closed;
        }
    }
}
