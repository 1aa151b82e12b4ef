/*
 * Inspector-edited asset describing one bullet custom: name, Bullet image object, required level,
 * mineral and gas prices, and the AddedValue and AddedPercent bonuses that LDBBullet.ComputeStat
 * accumulates.
 */
using UnityEngine;

[CreateAssetMenu(fileName="LDBCustomBullet", menuName = "Local DB/CustomBullet", order = 2)]
public class LDBCustomBullet : ScriptableObject
{
	[Header("-- Name --")]
	public string _NAME;

	[Header("-- Image --")]
	public Bullet _BULLET;

	[Header("-- Require --")]
	public int _REQUIRE_LEVEL;

	[Header("-- Price --")]
	public int _PRICE_MINERAL;
	public int _PRICE_GAS;

	[Header("-- Added Value--")]
	public AddedValue _ADDEDVALUE;

	[Header("-- Added Percent--")]
	public AddedPercent _ADDEDPERCENT;
}
