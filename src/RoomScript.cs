using UnityEngine;

/// <summary>
/// Tells the gameplay manager which room the cat and the owner last entered.
/// </summary>
public class RoomScript : MonoBehaviour
{
    private GameplayManager gameplayManager;

    /// <summary>
    /// Two rooms sharing an ID would be reported as the same room.
    /// </summary>
    [SerializeField] [Tooltip("This needs to be an UNIQUE ID for each room")] private int roomID;

    // Start is called before the first frame update
    void Start()
    {
        gameplayManager = FindObjectOfType<GameplayManager>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //Inform the game manager what character is in a specific room
        if (collision.gameObject.CompareTag("Cat"))
        {
            gameplayManager.catRoom = roomID;
        }
        if (collision.gameObject.CompareTag("Owner"))
        {
            gameplayManager.ownerRoom = roomID;
        }
    }
}
