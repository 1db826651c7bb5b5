/// <summary>
/// Resources paid for shots. Each has a "Max" counterpart, matched by name.
/// </summary>
public enum ResourcesEnum
{
    Mana,
    Fire,
    MaxMana,
    MaxFire
}
