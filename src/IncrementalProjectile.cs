/*
 * Adds damage to the character for each enemy hit, up to maxStacks, and takes it all back when a
 * projectile is destroyed without hitting. The static stack count is shared by all projectiles.
 * With the defaults, five hits add 5 damage, and a later miss subtracts 5 and resets the count.
 */
using UnityEngine;

public class IncrementalProjectile : MonoBehaviour
{
    [SerializeField] private int damageIncreaseOnHit = 1;
    [SerializeField] private int maxStacks = 5;
    private bool isHit = false;
    private static int currentStacks = 0;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            isHit = true;
            if (currentStacks < maxStacks)
            {
                Character.Instance.AddStat(StatsEnum.Damage, damageIncreaseOnHit);
                currentStacks++;
                Debug.Log(currentStacks);
            }
        }
    }

    void OnDestroy()
    {

        if (!isHit)
        {
            Debug.Log("Sa reseteao");
            Character.Instance.AddStat(StatsEnum.Damage, -damageIncreaseOnHit * currentStacks);
            currentStacks = 0;
        }
    }
}
