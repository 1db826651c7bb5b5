/// <summary>
/// The character's stats, keys of Character.stats.
/// </summary>
public enum StatsEnum
{
    Health,
    MaxHealth,
    Speed,
    Damage,
    FireRate,
    CriticalChance,
    CriticalDamage,
    ProjectileAmmount
}
