/*
 * Store tab selector where Hero is 0 and Consumable is 1.
 */
using UnityEngine;

public enum BtnStoreStatusType{
	Hero,
	Consumable
}
