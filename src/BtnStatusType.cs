/*
 * Eleven top-level button kinds, Event through Help, with implicit values 0 to 10.
 */
using UnityEngine;

public enum BtnStatusType
{
	Event,
	Daily,
	Mission,
	Upgrade,
	Medal,
	Books,
	Rank,
	Store,
	Mail,
	Custom,
	Help
}
