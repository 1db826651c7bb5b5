using System.Collections;
using UnityEngine;

/// <summary>
/// Jumps at the player at random intervals. Its attack loop only starts after the birth animation
/// has finished.
/// </summary>
public class RangedEnemy : Enemy
{
    [SerializeField] private float jumpDelay = 0.4f;
    [SerializeField] private float attackInterval;
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && playerRb != null && canDamage)
        {
            StartCoroutine(DealDamage(Character.Instance));
        }
    }
    protected override IEnumerator BornCoroutine()
    {
        yield return StartCoroutine(base.BornCoroutine());
        StartCoroutine(AttackRoutine());
    }

    private IEnumerator AttackRoutine()
    {
        while (health > 0)
        {
            // The gap between jumps is chosen between 1.5 seconds and attackInterval. If
            // attackInterval is at or below 1.5, Random.Range returns 1.5 or less, which can make
            // jumps more frequent.
            yield return new WaitForSeconds(Random.Range(1.5f, attackInterval));
            // Started without waiting for it, so a new jump can begin while the previous one is
            // still running.
            StartCoroutine(AttackCoroutine());
        }
    }
    IEnumerator AttackCoroutine()
    {
        isAttacking = true;

        animator.SetTrigger("Jump");

        yield return new WaitForSeconds(jumpDelay);

        // The jump direction is fixed after jumpDelay, so the player can dodge during the wind-up.
        Vector2 direction = (playerTransform.position - transform.position).normalized;

        // Obtenemos la duración del salto desde el animador
        float jumpDuration = animator.GetCurrentAnimatorStateInfo(0).length;

        // Inicialización de las variables para el movimiento del enemigo
        float elapsedTime = 0;
        Vector2 initialForce = direction * speed;
        enemyRb.AddForce(initialForce, ForceMode2D.Impulse);

        while (elapsedTime < jumpDuration)
        {
            // Velocity falls off linearly from the full impulse to zero over the clip's length.
            // Halfway through the jump, t is 0.5.
            float t = (jumpDuration - elapsedTime) / jumpDuration;
            enemyRb.velocity = initialForce * t;

            // Steps by fixedDeltaTime because each pass of the loop waits for one physics step.
            elapsedTime += Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();  // Esperamos hasta la próxima actualización física
        }

        enemyRb.velocity = Vector2.zero;  // Asegurarse de que el enemigo se detenga completamente después del salto
        enemyRb.angularVelocity = 0f;  // Eliminar cualquier rotación residual que pueda haberse acumulado.
        isAttacking = false;

    }
}
