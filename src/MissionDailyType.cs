/*
 * Daily mission kinds that match the achievement list except that PlayTime replaces MarineLevel,
 * so the shared names have equal values.
 */
using UnityEngine;

public enum MissionDailyType
{
	None,
	
	PlayTime,

	Damage,
	Touch,
	Touch_reload,

	Mineral_earn,
	Gas_earn,
	Magazine_earn,

	Mineral_spend,
	Gas_spend,
	Magazine_spend,

	Do_skill0,
	Do_skill1,
	Do_skill2,
	Do_skill3,
	Do_skill4,
	Do_skill5,

	Normal_drawing,
	Advanced_drawing
}
