/*
 * Chases the player in a straight line at the set speed each frame and damages the character on
 * sustained contact. The inherited canDamage flag limits hits to at most one per second. Movement
 * stops when the enemy is dead or within 0.05 units of the player, and the animator receives the
 * direction and a moving flag.
 */
using UnityEngine;

public class MeleeEnemy : Enemy
{
    [SerializeField] private float damageCooldown = 1f;
    private void Update()
    {
        // Returning early leaves the last velocity and the animator values unchanged.
        if (health <= 0)
        {
            return; // Si el enemigo está muerto, no realiza ninguna acción.
        }

        Vector3 movementDirection = Vector3.zero;
        if (playerTransform != null)
        {
            Vector3 directionToPlayer = playerTransform.position - transform.position;

            if (directionToPlayer.magnitude > 0.05f)  // Validación de proximidad
            {
                movementDirection = directionToPlayer.normalized;
                enemyRb.velocity = new Vector2(movementDirection.x * speed, movementDirection.y * speed);
            }
            else
            {
                enemyRb.velocity = Vector2.zero;  // Detener el movimiento si está muy cerca del jugador.
            }
        }

        // Actualización de animaciones
        if (animator != null)
        {
            animator.SetFloat("MoveX", movementDirection.x);
            animator.SetFloat("MoveY", movementDirection.y);
            animator.SetBool("IsMoving", movementDirection != Vector3.zero);
        }
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && canDamage && health>0)
        {
            StartCoroutine(DealDamage(Character.Instance));
        }
    }
}
