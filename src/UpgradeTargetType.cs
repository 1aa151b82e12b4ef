/*
 * Target upgrade kinds, and UpgradeTarget handles both Hp and Mineral.
 */
using UnityEngine;

public enum UpgradeTargetType
{
	Hp,
	Mineral
}
