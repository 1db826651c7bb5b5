/*
 * Base component that holds the Reward its collision and trigger subclasses apply.
 */
using UnityEngine;

public class Event : MonoBehaviour
{
  public Reward reward;
}
