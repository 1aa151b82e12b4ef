/*
 * Inspector-edited asset describing one cannonball custom: name, CannonBall image object, required
 * tank level, prices, and the AddedValue and AddedPercent bonuses that LDBCannonBall.ComputeStat
 * accumulates.
 */
using UnityEngine;

[CreateAssetMenu(fileName="LDBCustomCannonBall", menuName = "Local DB/CustomCannonBall", order = 2)]
public class LDBCustomCannonBall : ScriptableObject
{
	[Header("-- Name --")]
	public string _NAME;

	[Header("-- Image --")]
	public CannonBall _CANNONBALL;

	[Header("-- Require Tank Level --")]
	public int _REQUIRE_LEVEL;

	[Header("-- Price --")]
	public int _PRICE_MINERAL;
	public int _PRICE_GAS;

	[Header("-- Added Value--")]
	public AddedValue _ADDEDVALUE;

	[Header("-- Added Percent--")]
	public AddedPercent _ADDEDPERCENT;
}
