/*
 * Inspector-edited asset describing one grenade custom: name, weapon sprite and Grenade object,
 * required level, mineral and gas prices, and AddedValue and AddedPercent stat bonuses.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName="LDBCustomGrenade", menuName = "Local DB/CustomGrenade", order = 2)]
public class LDBCustomGrenade : ScriptableObject
{
	[Header("-- Name --")]
	public string _NAME;

	[Header("-- Image --")]
	public Sprite _WEAPON;
	public Grenade _GRENADE;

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
