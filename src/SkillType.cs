/*
 * Nine skill kinds, and UpgradeSkill uses their integer values as _SKILLS indices.
 */
using UnityEngine;

public enum SkillType
{
	SteamPack,
	DropShip,
	ThreeShot,
	Infection,
	Drilling,
	AutoFire,
	Disturb,
	Jamming,
	Stun
}
