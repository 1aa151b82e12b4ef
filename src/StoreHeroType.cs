/*
 * Five store hero kinds, Marine2 through Flag2, valued 0 to 4.
 */
using UnityEngine;

public enum StoreHeroType
{
	Marine2,
	Tank,
	Drone,
	Flag1,
	Flag2
}
