/*
 * Custom-screen button states with the same names as CustomType but in a different order, so
 * integer casts between them mismatch.
 */
using UnityEngine;

public enum BtnCustomStatusType
{
	Target,
	Marine,
	Bullet,
	Weapon,
	Marine2,
	Grenade,
	Tank,
	CannonBall,
	Drone,
	Flag1,
	Flag2
}
