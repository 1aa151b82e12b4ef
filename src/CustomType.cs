/*
 * Eleven customization kinds where Marine2 and Tank come before Weapon, unlike
 * BtnCustomStatusType.
 */
using UnityEngine;

public enum CustomType{
	Target,
	Marine,
	Marine2,
	Tank,
	Weapon,
	Bullet,
	Grenade,
	CannonBall,
	Drone,
	Flag1,
	Flag2
}
