using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boss that leaps at the player every attackInterval once spawned and while the player is in its
/// room.
/// </summary>
public class Boss : MonoBehaviour
{
    private int maxhealth; // Vida máxima del jefe
    [SerializeField] public int health = 10; // Vida del jefe
    [SerializeField] private int damage = 1; // Daño infligido al jugador
    [SerializeField] private float speed = 2f; // Velocidad de movimiento
    [SerializeField] private float attackInterval = 5f; // Intervalo entre ataques
    [SerializeField] private float damageCooldown = 1f; // Cooldown para infligir daño
    [SerializeField] private float knockbackForce = 5f; // Fuerza de knockback al jugador
    [SerializeField] private float jumpDelay = 0.4f;  // Delay antes del salto
    [SerializeField] private LayerMask wallsLayer;
    [SerializeField] private Image healthBarFill;
    [SerializeField] private Image healthBarBackground;

    private Transform player; // Transform del jugador
    private bool isPlayerInRoom; // Si el jugador está dentro del room
    private bool isAttacking; // Si el boss está atacando
    private SpriteRenderer spriteRenderer; // Para hacer efecto de daño (cambiar color)
    private Animator animator; // Componente Animator para las animaciones
    private Rigidbody2D rb; // Componente Rigidbody2D para el boss
    private bool canDamage = true; // Si el boss puede infligir daño
    [SerializeField] private AudioClip damageSound; // Sonido al recibir daño
    private AudioSource audioSource; // Fuente de sonido

    private Character playerStats;
    private Rigidbody2D playerRb;

    private void Awake()
    {
        // Throws if no object is tagged Player; the null check below runs only after this.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        spriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        GameObject playerGameObject = GameObject.FindGameObjectWithTag("Player");
        if (playerGameObject != null)
        {
            playerStats = playerGameObject.GetComponent<Character>();
            playerRb = playerGameObject.GetComponent<Rigidbody2D>();
        }
        else
        {
            Debug.LogError("No se encontró el objeto del jugador con la etiqueta 'Player'.");
        }
    }

    private void Start()
    {
        // The inspector health becomes the max, so the bar reads health over that starting value.
        maxhealth = health;
        animator.SetTrigger("Spawn"); // Activa la animación de nacimiento
        StartCoroutine(BornCoroutine());

        // Obtener la referencia al AudioSource
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>(); // Añadir AudioSource si no existe
        }

    }

    private void Update()
    {
        // Si el jugador está dentro del room y no está atacando
        if (player != null && isPlayerInRoom && !isAttacking && health > 0)
        {
            animator.SetBool("Idle", true); // Ejecuta la animación Idle
        }
    }

    // Método para recibir daño
    public void TakeDamage(int amount)
    {
        // Spawn and Die states ignore damage, so the boss cannot be hurt while appearing or die
        // twice.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Spawn") ||
            animator.GetCurrentAnimatorStateInfo(0).IsName("Die"))
        {
            // No recibir daño  si está en Spawn or Die
            return;
        }

        health -= amount;

        StartCoroutine(FlashRed()); // Hace que el boss parpadee en rojo
        healthBarFill.fillAmount = (float)health / maxhealth;

        // Reproducir sonido de daño
        if (damageSound != null && audioSource != null)
        {
            float volumeFactor = 0.2f;
            audioSource.PlayOneShot(damageSound, volumeFactor);
        }

        // Health can go below zero; each later hit while not yet in the Die state starts
        // DieCoroutine again.
        if (health <= 0)
        {
            StartCoroutine(DieCoroutine()); // Si la vida es 0, el boss muere
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Layer bit test: layer 8 checks bit 256 in wallsLayer.
        if (((1 << collision.gameObject.layer) & wallsLayer) != 0)
        {
            rb.velocity = Vector2.zero; // Detiene el movimiento del boss cuando golpea el muro
            return;
        }

        if (collision.gameObject.CompareTag("Player") && playerStats != null && playerRb != null && canDamage)
        {
            // canDamage is cleared inside the coroutine, so one contact deals one hit per
            // cooldown.
            StartCoroutine(DealDamage(playerStats, playerRb));
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (((1 << collision.gameObject.layer) & wallsLayer) != 0)
        {
            rb.velocity = Vector2.zero; // Detiene el movimiento del boss cuando deja de estar en el muro
        }
    }

    private IEnumerator DealDamage(Character playerStats, Rigidbody2D playerRb)
    {
        canDamage = false;
        playerStats.AddStat(StatsEnum.Health, -damage); // Infligir daño al jugador

        Vector2 knockbackDir = (playerStats.transform.position - transform.position).normalized;
        // Knockback pushes the player straight away from the boss centre.
        playerRb.velocity = knockbackDir * knockbackForce; // Aplicar knockback

        yield return new WaitForSeconds(1f); // Tiempo del knockback
        playerRb.velocity = Vector2.zero; // Detener el knockback

        // The first second of damageCooldown is already spent on the knockback; values under 1 add
        // no extra wait.
        yield return new WaitForSeconds(damageCooldown - 1f); // Cooldown antes de poder infligir daño otra vez
        canDamage = true;
    }

    private IEnumerator FlashRed()
    {
        spriteRenderer.color = Color.red; // Cambia el color del boss a rojo
        yield return new WaitForSeconds(0.1f); // Espera 0.1 segundos
        spriteRenderer.color = Color.white; // Vuelve a su color normal
    }

    private IEnumerator BornCoroutine()
    {
        // Waits the length of the current state, which is taken to be Spawn just after the
        // trigger.
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length); // Duración de la animación "Spawn"
        animator.SetBool("Idle", true); // Cambia a la animación de idle
        StartCoroutine(AttackRoutine()); // Inicia la rutina de ataque

        healthBarFill.gameObject.SetActive(true);
        healthBarBackground.gameObject.SetActive(true);
        healthBarFill.fillAmount = 1;
    }

    private IEnumerator AttackRoutine()
    {
        // Stops scheduling attacks once health drops to zero.
        while (health > 0)
        {
            yield return new WaitForSeconds(attackInterval);
            if (isPlayerInRoom && health > 0)
            {
                StartCoroutine(AttackCoroutine()); 
            }
        }
    }

    private IEnumerator AttackCoroutine()
    {
        isAttacking = true;

        animator.SetTrigger("Attack");

        // Esperar el tiempo de preparación antes del salto
        yield return new WaitForSeconds(jumpDelay);

        Vector2 jumpDir = (player.position - transform.position).normalized;

        if (jumpDir.x < 0)
            spriteRenderer.flipX = true;
        else
            spriteRenderer.flipX = false;     

        // Realizar el "dash" o salto
        float jumpDuration = animator.GetCurrentAnimatorStateInfo(0).length;
        float elapsedTime = 0f;

        // Variables para control del salto
        Vector2 initialForce = jumpDir * speed;

        // Aplica la fuerza inicial para el movimiento
        rb.AddForce(initialForce, ForceMode2D.Impulse);

        while (elapsedTime < jumpDuration)
        {
            // Linear slowdown, e.g. at half the duration the velocity is half of initialForce.
            float decelerationFactor = (jumpDuration - elapsedTime) / jumpDuration;
            rb.velocity = initialForce * decelerationFactor;

            // Steps in fixed-time increments, matching the WaitForFixedUpdate below.
            elapsedTime += Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
        }

        // Detener el movimiento y rotación
        rb.velocity = Vector2.zero;
        rb.angularVelocity = 0f;

        isAttacking = false; // El ataque terminó, el boss puede volver a su posición inicial o seguir atacando
    }

    private IEnumerator DieCoroutine()
    {
        animator.SetTrigger("Die");
        if (rb != null) 
        {
            rb.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        // Espera a que el Animator entre en Die antes de leer su duración
        while (!animator.GetCurrentAnimatorStateInfo(0).IsName("Die"))
        {
            yield return null;
        }
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);

        healthBarFill.gameObject.SetActive(false);
        healthBarBackground.gameObject.SetActive(false);
        Destroy(gameObject); // Elimina el boss al morir
    }

    // Método para establecer si el jugador está en el room
    public void SetPlayerInRoom(bool isInRoom)
    {
        isPlayerInRoom = isInRoom;
    }

}
