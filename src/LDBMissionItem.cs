/*
 * One mission stage: mineral, gas and magazine rewards and a long _MAX_EXP value, selected by
 * index through LDBMission._STEP.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBMissionItem", menuName = "Local DB/MissionItem", order = 6)]
public class LDBMissionItem : ScriptableObject
{
    [Header("-- Reward --")]
    public int _REWARD_MINERAL;
    public int _REWARD_GAS;
    public int _REWARD_MAGAZINE;

	/// <summary>
	/// _MAX_EXP is a long, the same type as the counts returned by LDBMission.GetDailyExp and
	/// GetAchiveExp.
	/// </summary>
	[Header("-- Exp --")]
	public long _MAX_EXP;
}
