/*
 * Holds a skill's name, description, image, current 1-based _LEVEL and an array of per-level
 * LDBSkillItem assets. Two schemes coexist. Init, LevelUp, SetSkillDuration and
 * GetFirstSkillDuration work only on item 0 and adjust its duration. InitEx, GetSkillDuration,
 * GetSkillItem and GetNextSkillItem index the item at _LEVEL - 1.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBSkill", menuName = "Local DB/Skill", order = 6)]
public class LDBSkill : ScriptableObject
{
    [Header("-- Name --")]
    public string _NAME;

    [Header("-- Desc --")]
    public string _DESC;

    [Header("-- Image --")]
    public Sprite _IMAGE;

    [Header("-- Level --")]
    public int _LEVEL;

    [Header("-- Level --")]
    public LDBSkillItem[] _SKILLITEMS;

    /// <summary>
    /// The first item's duration as the asset held it before the first Init; -1 until then.
    /// </summary>
    [HideInInspector]
    public int _BASE_DURATION = -1;

    /// <summary>
    /// Sets the first item's duration to its base plus level-1: from 10 at level 3, 12, however
    /// often it is called.
    /// </summary>
    public void Init(int level)
    {
        _LEVEL = level;

        if (_BASE_DURATION < 0)
        {
            _BASE_DURATION = _SKILLITEMS[0]._DURATION;
        }
        _SKILLITEMS[0]._DURATION = _BASE_DURATION + _LEVEL - 1;
    }

    /// <summary>
    /// Adds acq_value to item 0's current duration, so repeated calls accumulate, whereas Init
    /// recomputes from _BASE_DURATION.
    /// </summary>
    public void LevelUp(int level, int acq_value)
    {
        _LEVEL = level;

        _SKILLITEMS[0]._DURATION += acq_value;
    }

    public int GetFirstSkillDuration()
    {
        return _SKILLITEMS[0]._DURATION;
    }

    public LDBSkillItem GetSkillFirstItem()
    {
        return _SKILLITEMS[0];
    }

    /// <summary>
    /// The level is 1-based: level 1 writes exp into item 0, and level 0 would index -1 and throw.
    /// </summary>
    public void InitEx(int level, int exp)
    {
        _LEVEL = level;

        _SKILLITEMS[_LEVEL - 1]._EXP = exp;
    }

    /// <summary>
    /// Reads the item for the current level, while Init and LevelUp change item 0, so the two agree
    /// only at level 1.
    /// </summary>
    public int GetSkillDuration()
    {
        return _SKILLITEMS[_LEVEL - 1]._DURATION;
    }

    /// <summary>
    /// Overwrites item 0's duration without touching _BASE_DURATION, so a later Init recomputes
    /// from the earlier base.
    /// </summary>
    public void SetSkillDuration(int duration)
    {
        _SKILLITEMS[0]._DURATION = duration;
    }

    public LDBSkillItem GetSkillItem()
    {
        // With three items, levels 1 to 3 return items 0 to 2, and level 4 returns null.
        if (_LEVEL <= _SKILLITEMS.Length)
        {
            return _SKILLITEMS[_LEVEL - 1];
        }
        else
        {
            return null;
        }
    }

    public LDBSkillItem GetNextSkillItem()
    {
        // Returns the item for level _LEVEL + 1, found at index _LEVEL. With three items, level 2
        // returns item 2 and level 3 returns null.
        if (_LEVEL + 1 <= _SKILLITEMS.Length)
        {
            return _SKILLITEMS[_LEVEL];
        }
        else
        {
            return null;
        }
    }
}
