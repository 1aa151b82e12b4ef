/*
 * Editor-created asset holding 64-bit running counters for play statistics: damage, touches,
 * reloads, earnings and spending of mineral, gas and magazine, uses of skills 0 to 5, and two
 * drawing kinds.
 */
using UnityEngine;

[CreateAssetMenu(fileName="LDBAnalysis", menuName = "Local DB/Analysis", order = 7)]
public class LDBAnalysis : ScriptableObject
{
	public long _DAMAGE;

	public long _TOUCH;

	public long _TOUCH_RELOAD;

	public long _MINERAL_EARN;

	public long _GAS_EARN;

	public long _MAGAZINE_EARN;

	public long _MINERAL_SPEND;

	public long _GAS_SPEND;

	public long _MAGAZINE_SPEND;

	public long _DO_SKILL0;
	public long _DO_SKILL1;
	public long _DO_SKILL2;
	public long _DO_SKILL3;
	public long _DO_SKILL4;
	public long _DO_SKILL5;

	public long _NORMAL_DRAWING;
	public long _ADVANCED_DRAWING;
}
