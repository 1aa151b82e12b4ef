/*
 * Six hero kinds, which UpgradeHero switches on to pick the level, ownership and cost tables.
 */
using UnityEngine;

public enum UpgradeHeroType
{
	Marine,
	Marine2,
	Tank,
	Drone,
	Flag1,
	Flag2
}
