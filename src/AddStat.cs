using UnityEngine;

/// <summary>
/// Adds to one stat and subtracts from another. A value of 0 skips that half.
/// </summary>
[CreateAssetMenu(fileName = "AddStat", menuName = "Effects/AddStat")]
public class AddStat : IEffect
{
    public int valueToIncrease;
    public StatsEnum statToIncrease;
    public int valueToDecrease;
    public StatsEnum statToDecrease;
    public override void Apply()
    {
        // Si el valor a incrementar no es 0, añade este valor.
        if (valueToIncrease != 0)
        {
            Character.Instance.AddStat(statToIncrease, valueToIncrease);
            if (statToIncrease == StatsEnum.MaxHealth)
            {
                // Raising MaxHealth also heals the player by the same amount, so the health bar
                // does not look emptier.
                Character.Instance.AddStat(StatsEnum.Health, valueToIncrease);
            }
        }

        // Si el valor a decrementar no es 0, realiza el siguiente proceso
        if (valueToDecrease != 0)
        {
            // Si el stat a decrementar es MaxHealth, ajusta la salud actual apropiadamente
            if (statToDecrease == StatsEnum.MaxHealth)
            {
                // Before MaxHealth is lowered, Health is capped at the old MaxHealth minus 1. This
                // means a pickup at full health leaves the player with at least some health.
                float newHealth = Mathf.Min(Character.Instance.stats[StatsEnum.Health], Character.Instance.stats[StatsEnum.MaxHealth] - 1);
                Character.Instance.UpdateStat(StatsEnum.Health, newHealth);
            }
            Character.Instance.AddStat(statToDecrease, -valueToDecrease);
        }
    }
}
