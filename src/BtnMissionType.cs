/*
 * Mission tab selector where Daily is 0 and Achive is 1.
 */
using UnityEngine;

public enum BtnMissionType{
	Daily,
	Achive
}
