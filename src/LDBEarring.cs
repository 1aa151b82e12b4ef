/*
 * Editor-created data asset for one earring: name, sprite, required rank, mineral and gas prices,
 * and its value and percent bonuses.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBEarring", menuName = "Local DB/Earring", order = 4)]
public class LDBEarring : ScriptableObject
{
	[Header("-- Name --")]
	public string _NAME;

	[Header("-- Image --")]
	public Sprite _IMAGE;

	[Header("-- Require --")]
	public int _REQUIRE_RANK;

	[Header("-- Price --")]
	public int _PRICE_MINERAL;
	public int _PRICE_GAS;

	[Header("-- Added Value--")]
	public AddedValue _ADDEDVALUE;

	[Header("-- Added Percent--")]
	public AddedPercent _ADDEDPERCENT;
}
