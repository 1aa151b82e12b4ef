/*
 * Describes a mission: the daily and achievement types it tracks, a name and image, a current
 * stage index and an array of per-stage LDBMissionItem assets. GetMissionItem and
 * GetNextMissionItem pick the stage at _STEP and the one after it, and return null past the end of
 * the array. GetDailyExp and GetAchiveExp read the player's current count for the mission's type
 * from LocalDB.Instance, using _RUNTIME and _ANALYSIS respectively. Any type without a case gives
 * 0.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBMission", menuName = "Local DB/Mission", order = 6)]
public class LDBMission : ScriptableObject
{
	/// <summary>
	/// GetDailyExp switches only on the daily type and GetAchiveExp only on the achievement type;
	/// neither method reads the other field.
	/// </summary>
	[Header("-- Mission Type --")]
    public MissionDailyType _MISSION_DAILY_TYPE;
	public MissionAchiveType _MISSION_ACHIVE_TYPE;

	[Header("-- Name --")]
    public string _NAME;

    [Header("-- Image --")]
    public Sprite _IMAGE;

    /// <summary>
    /// Zero-based index into _MISSIONITEMS for the current stage.
    /// </summary>
    [Header("-- Step --")]
    public int _STEP;

    [Header("-- Level --")]
    public LDBMissionItem[] _MISSIONITEMS;

    public LDBMissionItem GetMissionItem()
    {
        // Only the upper bound is checked. With three items, _STEP 2 returns the last item and
        // _STEP 3 or more returns null.
        if (_STEP < _MISSIONITEMS.Length)
        {
            return _MISSIONITEMS[_STEP];
        }
        else
        {
            return null;
        }
    }

    public LDBMissionItem GetNextMissionItem()
    {
        // Looks one stage ahead. With three items, _STEP 1 returns item 2, and _STEP 2 already
        // returns null because there is no further stage.
        if (_STEP + 1 < _MISSIONITEMS.Length)
        {
            return _MISSIONITEMS[_STEP + 1];
        }
        else
        {
            return null;
        }
    }

	/// <summary>
	/// These counters live in LDBRuntime, whose Initialize zeroes them when the UTC date changes,
	/// so this value starts again each day. PlayTime is read in whole minutes, not seconds.
	/// </summary>
	public long GetDailyExp()
	{
		long value = 0;

		switch (_MISSION_DAILY_TYPE)
		{
		case MissionDailyType.PlayTime:
			value = LocalDB.Instance._RUNTIME._PLAYTIME_MIN;
			break;

		case MissionDailyType.Damage:
			value = LocalDB.Instance._RUNTIME._DAMAGE;
			break;

		case MissionDailyType.Touch:
			value = LocalDB.Instance._RUNTIME._TOUCH;
			break;

		case MissionDailyType.Touch_reload:
			value = LocalDB.Instance._RUNTIME._TOUCH_RELOAD;
			break;

		case MissionDailyType.Mineral_earn:
			value = LocalDB.Instance._RUNTIME._MINERAL_EARN;
			break;

		case MissionDailyType.Gas_earn:
			value = LocalDB.Instance._RUNTIME._GAS_EARN;
			break;

		case MissionDailyType.Magazine_earn:
			value = LocalDB.Instance._RUNTIME._MAGAZINE_EARN;
			break;

		case MissionDailyType.Mineral_spend:
			value = LocalDB.Instance._RUNTIME._MINERAL_SPEND;
			break;

		case MissionDailyType.Gas_spend:
			value = LocalDB.Instance._RUNTIME._GAS_SPEND;
			break;

		case MissionDailyType.Magazine_spend:
			value = LocalDB.Instance._RUNTIME._MAGAZINE_SPEND;
			break;

		case MissionDailyType.Do_skill0:
			value = LocalDB.Instance._RUNTIME._DO_SKILL0;
			break;

		case MissionDailyType.Do_skill1:
			value = LocalDB.Instance._RUNTIME._DO_SKILL1;
			break;

		case MissionDailyType.Do_skill2:
			value = LocalDB.Instance._RUNTIME._DO_SKILL2;
			break;

		case MissionDailyType.Do_skill3:
			value = LocalDB.Instance._RUNTIME._DO_SKILL3;
			break;

		case MissionDailyType.Do_skill4:
			value = LocalDB.Instance._RUNTIME._DO_SKILL4;
			break;

		case MissionDailyType.Do_skill5:
			value = LocalDB.Instance._RUNTIME._DO_SKILL5;
			break;

		case MissionDailyType.Normal_drawing:
			value = LocalDB.Instance._RUNTIME._NORMAL_DRAWING;
			break;

		case MissionDailyType.Advanced_drawing:
			value = LocalDB.Instance._RUNTIME._ADVANCED_DRAWING;
			break;

		// Enum values without a case yield 0 rather than an error.
		default:
			value = 0;
			break;
		}

		return value;
	}

	/// <summary>
	/// Same mapping as GetDailyExp, but it reads LocalDB.Instance._ANALYSIS instead of _RUNTIME.
	/// </summary>
	public long GetAchiveExp()
	{
		long value = 0;

		switch (_MISSION_ACHIVE_TYPE)
		{
		// This is the one case that is not an activity counter: it returns
		// LocalDB.Instance._MARINE_LEVEL.
		case MissionAchiveType.MarineLevel:
			value = LocalDB.Instance._MARINE_LEVEL;
			break;

		case MissionAchiveType.Damage:
			value = LocalDB.Instance._ANALYSIS._DAMAGE;
			break;

		case MissionAchiveType.Touch:
			value = LocalDB.Instance._ANALYSIS._TOUCH;
			break;

		case MissionAchiveType.Touch_reload:
			value = LocalDB.Instance._ANALYSIS._TOUCH_RELOAD;
			break;

		case MissionAchiveType.Mineral_earn:
			value = LocalDB.Instance._ANALYSIS._MINERAL_EARN;
			break;

		case MissionAchiveType.Gas_earn:
			value = LocalDB.Instance._ANALYSIS._GAS_EARN;
			break;

		case MissionAchiveType.Magazine_earn:
			value = LocalDB.Instance._ANALYSIS._MAGAZINE_EARN;
			break;

		case MissionAchiveType.Mineral_spend:
			value = LocalDB.Instance._ANALYSIS._MINERAL_SPEND;
			break;

		case MissionAchiveType.Gas_spend:
			value = LocalDB.Instance._ANALYSIS._GAS_SPEND;
			break;

		case MissionAchiveType.Magazine_spend:
			value = LocalDB.Instance._ANALYSIS._MAGAZINE_SPEND;
			break;

		case MissionAchiveType.Do_skill0:
			value = LocalDB.Instance._ANALYSIS._DO_SKILL0;
			break;

		case MissionAchiveType.Do_skill1:
			value = LocalDB.Instance._ANALYSIS._DO_SKILL1;
			break;

		case MissionAchiveType.Do_skill2:
			value = LocalDB.Instance._ANALYSIS._DO_SKILL2;
			break;

		case MissionAchiveType.Do_skill3:
			value = LocalDB.Instance._ANALYSIS._DO_SKILL3;
			break;

		case MissionAchiveType.Do_skill4:
			value = LocalDB.Instance._ANALYSIS._DO_SKILL4;
			break;

		case MissionAchiveType.Do_skill5:
			value = LocalDB.Instance._ANALYSIS._DO_SKILL5;
			break;

		case MissionAchiveType.Normal_drawing:
			value = LocalDB.Instance._ANALYSIS._NORMAL_DRAWING;
			break;

		case MissionAchiveType.Advanced_drawing:
			value = LocalDB.Instance._ANALYSIS._ADVANCED_DRAWING;
			break;

		// Unmatched achievement types give 0.
		default:
			value = 0;
			break;
		}

		return value;
	}
}
