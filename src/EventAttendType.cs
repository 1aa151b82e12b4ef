/*
 * Attendance entry kinds with None at 0, then eight names from Mineral to Flag2.
 */
using UnityEngine;

public enum EventAttendType{
	None,
	Mineral,
	Gas,
	Magazie,
	Marine2,
	Tank,
	Drone,
	Flag1,
	Flag2
}
