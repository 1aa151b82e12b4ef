/*
 * Upgrade categories passed to UpgradeList.Populate, of which Hero, Target and Skill are used by
 * the upgrade builders.
 */
using UnityEngine;

public enum UpgradeType
{
	Hero,
	Consume,
	Target,
	Skill
}
