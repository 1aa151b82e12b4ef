/*
 * Inspector-edited asset describing one target: name, Target object, maximum HP, reward
 * percentages and min/max ranges for mineral and gas, required level and prices. Unlike the other
 * customs, it carries no stat bonuses.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName="LDBCustomTarget", menuName = "Local DB/CustomTarget", order = 2)]
public class LDBCustomTarget : ScriptableObject
{
	[Header("-- Name --")]
	public string _NAME;

	[Header("-- Image --")]
	public Target _TARGET;

	[Header("-- Value--")]
	public int MAX_HP;
	public int PERCENTAGE_MINERAL;
	public int MIN_REWARD_MINERAL;
	public int MAX_REWARD_MINERAL;
	public float PERCENTAGE_GAS;
	public int MIN_REWARD_GAS;
	public int MAX_REWARD_GAS;

	[Header("-- Require --")]
	public int _REQUIRE_LEVEL;

	[Header("-- Price --")]
	public int _PRICE_MINERAL;
	public int _PRICE_GAS;
}
