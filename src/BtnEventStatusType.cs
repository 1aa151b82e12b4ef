/*
 * Three event-screen button states, Attend, Event and Coupon, numbered 0 to 2.
 */
using UnityEngine;

public enum BtnEventStatusType{
	Attend,
	Event,
	Coupon
}
