/*
 * Inspector-edited asset describing one marine2 custom. It matches the marine custom but adds a
 * second right-arm sprite, _RIGHTARM1, alongside the required level, prices and AddedValue and
 * AddedPercent bonuses.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName="LDBCustomMarine2", menuName = "Local DB/CustomMarine2", order = 2)]
public class LDBCustomMarine2 : ScriptableObject
{
	[Header("-- Name --")]
	public string _NAME;

	[Header("-- Image --")]
	public Sprite _HAIR;
	public Sprite _BODY;
	public Sprite _LEFTARM;
	public Sprite _RIGHTARM;
	public Sprite _RIGHTARM1;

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
