/*
 * Fountain room type that adds nothing to the two-door room base.
 */
using UnityEngine;

public class SalaFuente : SalaBase
{
}
