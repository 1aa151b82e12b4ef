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
    /// Adds level-1 to the first item's duration. Calling it twice adds twice: from 10 at level 3,
    /// the first call gives 12.
    /// </summary>
    public void Init(int level)
    {
        _LEVEL = level;

        // This changes the asset's data in place, so in the editor the change persists in the
        // asset.
        _SKILLITEMS[0]._DURATION += _LEVEL - 1;
    }

    /// <summary>
    /// Adds acq_value to the first item's duration rather than moving to another item.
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
    /// Levels are 1-based, so level 0 or a level past the array length throws.
    /// </summary>
    public void InitEx(int level, int exp)
    {
        _LEVEL = level;

        _SKILLITEMS[_LEVEL - 1]._EXP = exp;
    }

    /// <summary>
    /// Indexes by level, unlike the duration setters, which always touch item 0.
    /// </summary>
    public int GetSkillDuration()
    {
        return _SKILLITEMS[_LEVEL - 1]._DURATION;
    }

    public void SetSkillDuration(int duration)
    {
        _SKILLITEMS[0]._DURATION = duration;
    }

    /// <summary>
    /// Returns null when the level is past the last item. Level 0 still throws.
    /// </summary>
    public LDBSkillItem GetSkillItem()
    {
        if (_LEVEL <= _SKILLITEMS.Length)
        {
            return _SKILLITEMS[_LEVEL - 1];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// With 1-based levels, _SKILLITEMS[_LEVEL] is the next level's item. Returns null at the last
    /// level.
    /// </summary>
    public LDBSkillItem GetNextSkillItem()
    {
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
