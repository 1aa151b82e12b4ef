/*
 * Inspector-edited asset describing one weapon custom: name, image, magazine size and reload time,
 * required level, mineral and gas prices, and AddedValue and AddedPercent stat bonuses.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName="LDBCustomWeapon", menuName = "Local DB/CustomWeapon", order = 2)]
public class LDBCustomWeapon : ScriptableObject
{
	[Header("-- Name --")]
	public string _NAME;

	[Header("-- Image --")]
	public Sprite _IMAGE;

	[Header("-- Attr --")]
	public int _MAGZINE_SIZE;
	public float _RELOAD_TIME;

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
