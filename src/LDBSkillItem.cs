/*
 * Per-level settings of a skill: duration, usage cost, a count range, deceleration, an
 * auto-picking flag, an experience limit and value, a required rank and a mineral and gas price.
 * LDBSkill selects the item by level.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBSkillItem", menuName = "Local DB/SkillItem", order = 6)]
public class LDBSkillItem : ScriptableObject
{
    /// <summary>
    /// LDBSkill's Init, LevelUp and SetSkillDuration rewrite this value on item 0 at runtime.
    /// </summary>
    [Header("-- Duration --")]
    public int _DURATION;

    [Header("-- Usage Cost --")]
    public int _USAGECOST;

    [Header("-- Count(Skill 4 Option) --")]
    public int _MIN_COUNT;
    public int _MAX_COUNT;

    [Header("-- Exp(Skill 5 Option) --")]
    public int _DECELERATION;
    public bool _AUTOPICKING;
    public int _MAX_EXP;
    /// <summary>
    /// Set by LDBSkill.InitEx on the item for the current level.
    /// </summary>
    public int _EXP;

    [Header("-- Require --")]
    public int _REQUIRE_RANK;

    [Header("-- Price --")]
    public int _PRICE_MINERAL;
    public int _PRICE_GAS;
}
