/*
 * Three consumable kinds, Mineral, Magazine and PotionHP, valued 0 to 2.
 */
using UnityEngine;

public enum ConsumeType{
	Mineral,
	Magazine,
	PotionHP
}
