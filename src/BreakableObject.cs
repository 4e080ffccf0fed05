/*
 * Tracks health for an object hit through an ObjectInteraction, switching the Broken animator
 * bool, the shared GameplayManager.nBroken count and the Cat-tagged animator's fixed bool between
 * broken and whole states. It also offers TV hooks that fire the Owner's TVKill trigger and play
 * the tvDeath clip.
 */
using UnityEngine;

public class BreakableObject : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private GameplayManager gameplayManager;
    private AudioSource audioSource;
    private Animator animator;

    [SerializeField] private AudioClip sfxBreak;
    [SerializeField] private float maxHealth;
    [SerializeField] private AudioClip tvDeath;
    float damage;
    public float health;

    /// <summary>
    /// Guards the state changes so nBroken is counted once per break and once per repair.
    /// </summary>
    bool broken = false;

    // Start is called before the first frame update
    void Start()
    {
        health = maxHealth;

        spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        gameplayManager = FindObjectOfType<GameplayManager>();
        audioSource = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();
    }

    public void Hit(GameObject interactor)
    {
        damage = interactor.GetComponent<ObjectInteraction>().GetDamage();
        // A negative damage value raises health; the two clamps keep it within 0..maxHealth.
        health -= damage;

        if (health < 0)
        {
            health = 0;
        }
        if (health > maxHealth)
        {
            health = maxHealth;
        }

        // sets to broken sprite if health = 0
        if (health <= 0f && !broken)
        {
            // Example: maxHealth 10, damage 4 takes health 10, 6, 2, then -2 clamped to 0, which
            // breaks it here.
            animator.SetBool("Broken", true);

            // makes count for total objects broken
            gameplayManager.nBroken++;

            audioSource.clip = sfxBreak;
            audioSource.Play();
            broken = true;

            GameObject.FindGameObjectWithTag("Cat").GetComponent<Animator>().SetBool("fixed", false);
        }
        // sets back to whole sprite
        if (health >= maxHealth && broken)
        {
            // Repair needs health back at maxHealth, not merely above zero.
            animator.SetBool("Broken", false);
            gameplayManager.nBroken--;
            broken = false;

            GameObject.FindGameObjectWithTag("Cat").GetComponent<Animator>().SetBool("fixed", true);
        }

    }

    public void StartTvDeathAnimation()
    {
        GameObject.FindGameObjectWithTag("Owner").GetComponent<Animator>().SetTrigger("TVKill");
    }

    public void PlayTVDeathSound()
    {
        audioSource.clip = tvDeath;
        audioSource.Play();
    }
}
