/*
 * Reward asset with a name, a description and a list of effects. Apply runs each effect in list
 * order, and subclasses add their own steps after it.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Reward", menuName = "Rewards")]
public class Reward : ScriptableObject {
    public string rewardName;
    public string description;
    public List<IEffect> effects;
    
    public virtual void Apply() {
        foreach (IEffect effect in effects) {
            effect.Apply();
        }
    }
}
