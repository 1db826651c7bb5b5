/*
 * Reads WASD each frame into a normalized direction and feeds it to the animator. FixedUpdate
 * applies it as velocity, scaled by the character's Speed stat. While ShootAnimation has set the
 * shooting flag through SetShooting, input is ignored and the body is held still. After two
 * seconds without input, the animator gets IsIdle and the last direction moved to face.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    private Rigidbody2D rb;
    private Vector3 movement;
    private Animator animator;
    private float idleTimeThreshold = 2f; // Tiempo en segundos antes de activar el estado Idle
    private float idleTimer;

    private Vector3 lastDirection = Vector3.down;

    private bool isShooting;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();

        if (rb == null || animator == null)
        {
            Debug.LogError("Rigidbody2D o Animator no encontrados en " + gameObject.name);
        }
    }

    void Update()
    {
        // Ignorar movimiento si el personaje está disparando
        if (isShooting)
        {
            // Clearing movement matters as well as velocity, because FixedUpdate would otherwise
            // reapply the last input vector.
            movement = Vector3.zero;
            if (rb != null)
            {
                rb.velocity = Vector2.zero;
            }
            return;
        }

        // Capturar entrada para movimiento solo si no está disparando
        movement.x = (Input.GetKey(KeyCode.D) ? 1 : 0) - (Input.GetKey(KeyCode.A) ? 1 : 0);
        movement.y = (Input.GetKey(KeyCode.W) ? 1 : 0) - (Input.GetKey(KeyCode.S) ? 1 : 0);
        movement.z = 0;

        // Normalizing keeps diagonal speed equal to straight speed: D plus W gives (1,1), which
        // becomes about (0.707,0.707).
        movement = movement.normalized;

        if (movement != Vector3.zero)
        {
            // lastDirection keeps the last nonzero input, so the idle pose faces where the player
            // last moved.
            lastDirection = movement;
            idleTimer = 0f;
        }
        else
        {
            idleTimer += Time.deltaTime;
        }

        if (animator != null)
        {
            animator.SetFloat("MoveX", movement.x);
            animator.SetFloat("MoveY", movement.y);
            animator.SetBool("IsMoving", movement != Vector3.zero);

            if (idleTimer >= idleTimeThreshold)
            {
                animator.SetFloat("IdleX", lastDirection.x);
                animator.SetFloat("IdleY", lastDirection.y);
                animator.SetBool("IsIdle", true);
            }
            else
            {
                animator.SetBool("IsIdle", false);
            }
        }
    }

    void FixedUpdate()
    {
        if (rb != null)
        {
            // This needs Character.Instance to exist and its stats to contain a Speed entry.
            rb.velocity = movement * Character.Instance.stats[StatsEnum.Speed];
        }
    }

    public void SetShooting(bool shooting)
    {
        isShooting = shooting;
    }
}
