/*
 * Enumerates the two attack kinds, Gun and Grenade, as values 0 and 1.
 */
using UnityEngine;

public enum AttackType
{
	Gun,
	Grenade
}
