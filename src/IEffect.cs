/*
 * Abstract asset type for a single effect that a Reward runs through Apply.
 */
using UnityEngine;

public abstract class IEffect : ScriptableObject
{
    public abstract void Apply();
}
