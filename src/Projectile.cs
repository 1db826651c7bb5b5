using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AYellowpaper.SerializedCollections;
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public float speed = 10f;
    public float angleOffset = -90f;
    public SerializedDictionary<ResourcesEnum, float> resourcesCost = new SerializedDictionary<ResourcesEnum, float>();
    private Vector2 direction;
    private bool canMove;
    public void SetDirection(Vector2 dir)
    {
        direction = dir.normalized; // Usar el método normalized directamente
    }

    public void SetSpeed(float s)
    {
        speed = s;
    }

    void Start()
    {
        // The sprite stays hidden until MoveAfterDelay shows it, so the shot is invisible while it
        // waits.
        GetComponent<SpriteRenderer>().enabled = false; 
        // Zero costs are skipped. A cost above the current amount destroys the shot before it ever
        // moves, and nothing is paid unless every cost can be.
        var resources = resourcesCost.Where(x => x.Value != 0);
        foreach (var resource in resources)
        {
            if (resource.Value > Character.Instance.resources[resource.Key])
            {
                Destroy(gameObject);
                return;
            }
        }
        foreach (var resource in resources)
        {
            Character.Instance.AddResource(resource.Key, -resource.Value);
        }
        Quaternion initialRotation = Quaternion.Euler(0, 0, angleOffset);

        // Si el proyectil se mueve en el eje Y, aplicar una rotación adicional
        if (direction.y != 0)
        {
            initialRotation *= Quaternion.Euler(0, 0, 90); // Rotar 90 grados si es movimiento vertical
        }

        transform.rotation = initialRotation;
        
        // Any negative component flips the shot, even if the other component is positive. A zero
        // direction leaves the scale as it is.
        if (direction.x < 0 || direction.y < 0)
        {
            // Voltear en el eje X si el proyectil se mueve hacia la izquierda
            if (angleOffset == -180)
            {
                Vector3 scale = transform.localScale;
                scale.x = -Mathf.Abs(scale.x);  // Invertir el scale en el eje X
                transform.localScale = scale;
            }
            else
            {
                Vector3 scale = transform.localScale;
                scale.y = -Mathf.Abs(scale.y);  // Invertir el scale en el eje Y
                transform.localScale = scale; 
            }
            
        }
        else if (direction.x > 0 || direction.y > 0)
        {
            // Voltear en el eje X si el proyectil se mueve hacia la derecha
            if (angleOffset == -180)
            {
                Vector3 scale = transform.localScale;
                scale.x = Mathf.Abs(scale.x);  // Asegurarnos de que el scale sea positivo para girar correctamente
                transform.localScale = scale;
            }
            else
            {
                Vector3 scale = transform.localScale;
                scale.y = Mathf.Abs(scale.y);  // Asegurarnos de que el scale sea positivo para girar correctamente
                transform.localScale = scale;
            }
        }
        // Ignorar colisiones con el jugador
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        
        // Only the first object tagged Player is ignored, so the shot cannot hit its shooter.
        if (player)
        {
            Collider2D playerCollider = player.GetComponent<Collider2D>();
            if (playerCollider)
            {
                Physics2D.IgnoreCollision(GetComponent<Collider2D>(), playerCollider);
            }
        }
        // The 3 s lifetime counts from Start, so it includes the delay before moving.
        Destroy(gameObject, 3f);
    
        StartCoroutine(MoveAfterDelay());
    }

    IEnumerator MoveAfterDelay()
    {
        // For example, delayBeforeShoot 0.5 with FireRate 2 waits 0.25 s.
        yield return new WaitForSeconds(Character.Instance.delayBeforeShoot / Character.Instance.stats[StatsEnum.FireRate]);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        canMove = true;
    }
    
    void Update()
    {
        // Stays still until the delay has passed.
        if (canMove)
        {
            transform.position += (Vector3)(direction * (speed * Time.deltaTime));
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
	        // The int cast truncates the stat, so 7.9 becomes 7.
	        var damage = (int)Character.Instance.stats[StatsEnum.Damage];
            // Range(0, 101) gives 0..100. A CriticalChance of 25 succeeds on 0..24, which is 25 of
            // 101 outcomes.
            var isCritic = Random.Range(0, 101) < Character.Instance.stats[StatsEnum.CriticalChance];
            if (isCritic)
            {
                // Rounds up after the multiply. Damage 10 with CriticalDamage 1.25 gives 12.5,
                // which becomes 13.
                damage = (int)Mathf.Ceil(damage * Character.Instance.stats[StatsEnum.CriticalDamage]);
            }
            Enemy enemy = other.GetComponent<Enemy>();
            if (enemy != null)
            {
                enemy.TakeDamage(damage, isCritic);
            }
            Boss boss = other.GetComponent<Boss>();
            if (boss != null)
            {
                boss.TakeDamage(damage);
            }
            // The shot is destroyed on any Enemy-tagged hit, even without an Enemy or Boss component.
            Destroy(gameObject);
        }
    }
}
