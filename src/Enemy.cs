using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Base for all enemies. Awake caches the player by the "Player" tag, so a player with that tag
/// must already exist in the scene before any enemy is instantiated.
/// </summary>
public class Enemy : MonoBehaviour
{
    [SerializeField] protected AudioClip damageSound;
    [SerializeField] protected LayerMask wallsLayer;
    protected Animator animator;
    protected AudioSource audioSource; // Fuente de audio para el sonido de daño
    protected bool isAttacking = false;
    protected Rigidbody2D enemyRb;
    protected Rigidbody2D playerRb;
    protected SpriteRenderer spriteRenderer;
    protected Transform playerTransform;
    public bool isBoss = false;
    public float speed;
    public int damage;
    public int health;
    public int maxHealth;



    public void Awake()
    {
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
        spriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        enemyRb = GetComponent<Rigidbody2D>();
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        playerRb = player.GetComponent<Rigidbody2D>();


    }
    private void Start()
    {
        // The length read in BornCoroutine depends on this trigger having moved the Animator into
        // the Born state.
        animator.SetTrigger("Born");
        StartCoroutine(BornCoroutine());
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
    }
    private void Update()
    {   
        if (playerTransform != null && !isAttacking && health>0)
        {
        animator.SetBool("Idle", true);
        }
    }
    protected virtual IEnumerator BornCoroutine()
    {
        // Waits for the length of whatever state is current on layer 0. If Born has not started
        // yet, the wait uses the previous state's length.
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);
        animator.SetBool("Idle",true);        
    }
    /// <summary>
    /// Hits are ignored while Born or Die is playing. This keeps a dying enemy from starting
    /// DieCoroutine a second time.
    /// </summary>
    public void TakeDamage(int amount, bool esCritico)
    {
        
            AnimatorStateInfo currentState = animator.GetCurrentAnimatorStateInfo(0);
        // Verifica si la animación actual está reproduciéndose
        if (currentState.IsName("Born") || currentState.IsName("Die")) 
        {
            return;
        }
        // The damage text spawns 0.5 to 1 unit above the enemy, with a random sideways offset of
        // up to 1 unit.
        Vector3 desplazamiento = transform.position + Vector3.up * Random.Range(0.5f, 1f)
               + Vector3.left * Random.Range(-1f, 1f);

        // Health is not clamped and can go below zero. Everything else only checks health <= 0.
        health -= amount;
        if (esCritico)
        {
        //aqui se muestra el texto y parpadeo en caso de que sea critico
            Color colorTexto = new Color(0.8f, 0f, 0f);
            TextHelper.ShowUpwardText(amount.ToString(), desplazamiento, colorTexto, FontStyles.Bold);
            StartCoroutine(FlashColor(colorTexto));
            Debug.Log("TakeDamage llamado en: " + gameObject.name);
        }
        else
        {
        TextHelper.ShowUpwardText(amount.ToString(), desplazamiento, Color.gray, FontStyles.Normal);
        StartCoroutine(FlashColor(Color.gray));
        Debug.Log("TakeDamage llamado en: " + gameObject.name);            
        }
        Debug.Log(audioSource);
            if (damageSound != null && audioSource != null)
            {
            audioSource.PlayOneShot(damageSound, 0.2f);
            }

        // Si la salud es 0 o menos, inicia la corrutina para la muerte
        if (health <= 0)
        {
            StartCoroutine(DieCoroutine());
        }
    }
    /// <summary>
    /// Tints the sprite for 0.1 seconds, then resets it to white rather than to its previous
    /// colour.
    /// </summary>
    protected IEnumerator FlashColor(Color color)
    {
        //se pone el color recibido y al 0.1 segundos se vuelve a poner COLOR BLANCO
        spriteRenderer.color = color;
        yield return new WaitForSeconds(0.1f);
        spriteRenderer.color = Color.white;
    }
    /// <summary>
    /// Freezes the body so the corpse cannot be pushed, waits for the death clip, then removes
    /// itself from the room's instances. Removing it is what lets RoomManager reopen the room.
    /// </summary>
    protected IEnumerator DieCoroutine()
    {
        animator.SetTrigger("Die");
        if (enemyRb != null)
        {
            enemyRb.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        // Espera a que el Animator entre en Die y luego hasta que la animación de muerte termine
        while (!animator.GetCurrentAnimatorStateInfo(0).IsName("Die"))
        {
            yield return null;
        }
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);
        //aqui quitas el enemigo del array de enemigos de la sala
        gameObject.GetComponentInParent<RoomManager>().instances.Remove(gameObject);
        // Luego destruye el objeto del enemigo
        Destroy(gameObject,0.01f);
    }
    /// <summary>
    /// Shared contact-damage gate. DealDamage holds it false for 1 second, so touch damage lands at
    /// most once per second.
    /// </summary>
    protected bool canDamage = true;
    protected IEnumerator DealDamage(Character player)
    {
        canDamage = false;
        player.AddStat(StatsEnum.Health, -damage);
        yield return new WaitForSeconds(1f);
        canDamage = true;       
    }
      private void OnCollisionEnter2D(Collision2D collision)
    {
        // Tests the colliding object's layer bit against the wallsLayer mask. For example, layer 8
        // gives the bit 256.
        if (((1 << collision.gameObject.layer) & wallsLayer) != 0)
        {
            // Stops the enemy dead on touching or leaving a wall, so it does not slide along it or
            // bounce off.
            enemyRb.velocity = Vector2.zero;
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (((1 << collision.gameObject.layer) & wallsLayer) != 0)
        {
            enemyRb.velocity = Vector2.zero;
        }
    }
}
