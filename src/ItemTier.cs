/// <summary>
/// Item rarity; its value indexes DungeonGenerator.pedestalesPosibles.
/// </summary>
public enum ItemTier
{
    Common,
    Rare,
    Legendary
}
