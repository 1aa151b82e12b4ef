/*
 * Four upgrade tabs, Hero, Consumable, Target and Skill, valued 0 to 3.
 */
using UnityEngine;

public enum BtnUpgradeStatusType
{
	Hero,
	Consumable,
	Target,
	Skill
}
