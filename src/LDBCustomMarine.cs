/*
 * Inspector-edited asset describing one marine custom: name, hair, body and left and right arm
 * sprites, required level, mineral and gas prices, and AddedValue and AddedPercent stat bonuses.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName="LDBCustomMarine", menuName = "Local DB/CustomMarine", order = 2)]
public class LDBCustomMarine : ScriptableObject
{
	[Header("-- Name --")]
	public string _NAME;

	[Header("-- Image --")]
	public Sprite _HAIR;
	public Sprite _BODY;
	public Sprite _LEFTARM;
	public Sprite _RIGHTARM;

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
