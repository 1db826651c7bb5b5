/*
 * An empty Reward subtype whose assets get their own creation menu entry.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Buff", menuName = "Rewards/Buffs")]
public class Buff : Reward
{


}
