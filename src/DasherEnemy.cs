using System.Collections;
using UnityEngine;

/// <summary>
/// Enemy that dashes at the player at random intervals after spawning.
/// </summary>
public class DasherEnemy : Enemy
{
    [SerializeField] private float dashDelay = 0.4f;  // Delay antes del dash
    [SerializeField] private float attackInterval;

    private void OnCollisionStay2D(Collision2D collision)
    {
        // Stay, not Enter, so continued contact hits again each time canDamage comes back.
        if (collision.gameObject.CompareTag("Player") && playerRb != null && canDamage)
        {
            StartCoroutine(DealDamage(Character.Instance));
        }
    }

    protected override IEnumerator BornCoroutine()
    {
        // Attacks start only after the base spawn sequence has finished.
        yield return StartCoroutine(base.BornCoroutine());
        StartCoroutine(AttackRoutine()); 
    }

    private IEnumerator AttackRoutine()
    {
        while (health > 0)
        {
            // attackInterval should exceed 1.5; the float Range returns 1.5 when it is equal or
            // lower.
            yield return new WaitForSeconds(Random.Range(1.5f, attackInterval));
            // Not awaited, so a dash can start while the previous one is still running.
            StartCoroutine(AttackCoroutine());
        }
    }

    private IEnumerator AttackCoroutine()
    {
        isAttacking = true;

        animator.SetTrigger("Dash");
        

        // Esperar el tiempo de preparación antes del dash
        yield return new WaitForSeconds(dashDelay);

        // Aimed once, after the wind-up, so the player can dodge during dashDelay.
        Vector2 dashDir = (playerTransform.position - transform.position).normalized;


        // Realizar el "dash" o salto
        float dashDuration = animator.GetCurrentAnimatorStateInfo(0).length;
        float elapsedTime = 0f;

        // Variables para control del salto
        Vector2 initialForce = dashDir * speed;

        // Aplica la fuerza inicial para el movimiento
        enemyRb.AddForce(initialForce, ForceMode2D.Impulse);

        while (elapsedTime < dashDuration)
        {
            // Desaceleración gradual mientras se ejecuta el dash
            float decelerationFactor = (dashDuration - elapsedTime) / dashDuration;
            // Velocity is set every physics step, overriding the impulse above, and falls linearly
            // to zero.
            enemyRb.velocity = initialForce * decelerationFactor; // Reduce la fuerza de movimiento gradualmente

            // Incrementar el tiempo
            elapsedTime += Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate(); // Esperar hasta el siguiente physics update
        }

        // Detener el movimiento y rotación
        enemyRb.velocity = Vector2.zero;
        enemyRb.angularVelocity = 0f;

        isAttacking = false; // El ataque terminó
    }
}
