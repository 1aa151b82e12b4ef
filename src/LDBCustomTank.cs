/*
 * Inspector-edited asset describing one tank custom: name, body and gun barrel sprites, required
 * level, mineral and gas prices, and AddedValue and AddedPercent stat bonuses.
 */
using UnityEngine;

[CreateAssetMenu(fileName="LDBCustomTank", menuName = "Local DB/CustomTank", order = 2)]
public class LDBCustomTank : ScriptableObject
{
	[Header("-- Name --")]
	public string _NAME;

	[Header("-- Image --")]
	public Sprite _BODY;
	public Sprite _GUNBARREL;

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
