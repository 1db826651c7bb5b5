/*
 * A Reward that runs its effects and then adds itself to the character's inventory.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Item", menuName = "Rewards/Items")]
public class Item : Reward
{   public ItemTier tier;

    public override void Apply()
    {
        base.Apply();
        Character.Instance.inventory.Add(this);
    }
}
