/*
 * Serializable stat containers for a character and its parts. AddedPercent and AddedValue each
 * keep parallel running totals that can be zeroed with Reset, added into with Accumulation, or
 * added into scaled by an integer with AccumulationMultiple. A caller zeroes a total first, then
 * adds each source's bonuses into it. StatValue holds a plain group of fields and a "_C_" group
 * with the same names, and Copy overwrites both groups at once. The remaining classes are small
 * records: part slot numbers, animation state names and inspector parameters.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable lets Unity save the public float fields and edit them in the inspector. Each field
/// is an independent total, and no method here mixes one field into another.
/// </summary>
[Serializable]
public class AddedPercent
{
    public float _AP_HP;
    public float _AP_DP;
    public float _AP_SP;
    public float _AP_AS;
    /// <summary>
    /// The _PVP and _BOSS totals are kept apart from the plain totals of the same stat; nothing in
    /// this class combines them.
    /// </summary>
    public float _AP_AS_PVP;
    public float _AP_AV;
    public float _AP_CR;
    public float _AP_CD;
    public float _AP_CDI;
    public float _AP_CDD;
    public float _AP_CDI_PVP;
    public float _AP_CDD_PVP;
    public float _AP_CDI_BOSS;
    public float _AP_CDD_BOSS;
    public float _AP_DI;
    public float _AP_DD;
    public float _AP_DI_PVP;
    public float _AP_DD_PVP;
    public float _AP_DI_BOSS;
    public float _AP_DD_BOSS;
    /// <summary>
    /// _AP_AM and _AP_AG have no counterpart in AddedValue, which stops at _AV_DD_BOSS.
    /// </summary>
    public float _AP_AM;
    public float _AP_AG;
    /// <summary>
    /// Zeroes all 22 totals. Call this before accumulating again, or bonuses from the previous pass
    /// are counted a second time.
    /// </summary>
    public void Reset()
    {
        _AP_HP = 0;
        _AP_DP = 0;
        _AP_SP = 0;
        _AP_AS = 0;
        _AP_AS_PVP = 0;
        _AP_AV = 0;
        _AP_CR = 0;
        _AP_CD = 0;
        _AP_CDI = 0;
        _AP_CDD = 0;
        _AP_CDI_PVP = 0;
        _AP_CDD_PVP = 0;
        _AP_CDI_BOSS = 0;
        _AP_CDD_BOSS = 0;
        _AP_DI = 0;
        _AP_DD = 0;
        _AP_DI_PVP = 0;
        _AP_DD_PVP = 0;
        _AP_DI_BOSS = 0;
        _AP_DD_BOSS = 0;
        _AP_AM = 0;
        _AP_AG = 0;
    }

    /// <summary>
    /// Adds each field of target into the field with the same name here; target is not modified. A
    /// null target throws on the first line, before any field changes. Example: _AP_HP 5 plus
    /// target._AP_HP 3 gives 8.
    /// </summary>
    public void Accumulation(AddedPercent target)
    {
        _AP_HP += target._AP_HP;
        _AP_DP += target._AP_DP;
        _AP_SP += target._AP_SP;
        _AP_AS += target._AP_AS;
        _AP_AS_PVP += target._AP_AS_PVP;
        _AP_AV += target._AP_AV;
        _AP_CR += target._AP_CR;
        _AP_CD += target._AP_CD;
        _AP_CDI += target._AP_CDI;
        _AP_CDD += target._AP_CDD;
        _AP_CDI_PVP += target._AP_CDI_PVP;
        _AP_CDD_PVP += target._AP_CDD_PVP;
        _AP_CDI_BOSS += target._AP_CDI_BOSS;
        _AP_CDD_BOSS += target._AP_CDD_BOSS;
        _AP_DI += target._AP_DI;
        _AP_DD += target._AP_DD;
        _AP_DI_PVP += target._AP_DI_PVP;
        _AP_DD_PVP += target._AP_DD_PVP;
        _AP_DI_BOSS += target._AP_DI_BOSS;
        _AP_DD_BOSS += target._AP_DD_BOSS;
        _AP_AM += target._AP_AM;
        _AP_AG += target._AP_AG;
    }

    /// <summary>
    /// Adds target scaled by multi, with the int promoted to float, so it matches calling
    /// Accumulation multi times apart from float rounding. Example: target._AP_HP 2.5 with multi 3
    /// adds 7.5. A multi of 0 adds nothing, and a negative multi subtracts.
    /// </summary>
    public void AccumulationMultiple(AddedPercent target, int multi)
    {
        _AP_HP += target._AP_HP * multi;
        _AP_DP += target._AP_DP * multi;
        _AP_SP += target._AP_SP * multi;
        _AP_AS += target._AP_AS * multi;
        _AP_AS_PVP += target._AP_AS_PVP * multi;
        _AP_AV += target._AP_AV * multi;
        _AP_CR += target._AP_CR * multi;
        _AP_CD += target._AP_CD * multi;
        _AP_CDI += target._AP_CDI * multi;
        _AP_CDD += target._AP_CDD * multi;
        _AP_CDI_PVP += target._AP_CDI_PVP * multi;
        _AP_CDD_PVP += target._AP_CDD_PVP * multi;
        _AP_CDI_BOSS += target._AP_CDI_BOSS * multi;
        _AP_CDD_BOSS += target._AP_CDD_BOSS * multi;
        _AP_DI += target._AP_DI * multi;
        _AP_DD += target._AP_DD * multi;
        _AP_DI_PVP += target._AP_DI_PVP * multi;
        _AP_DD_PVP += target._AP_DD_PVP * multi;
        _AP_DI_BOSS += target._AP_DI_BOSS * multi;
        _AP_DD_BOSS += target._AP_DD_BOSS * multi;
        _AP_AM += target._AP_AM * multi;
        _AP_AG += target._AP_AG * multi;
    }
}

/// <summary>
/// Same shape as AddedPercent under the _AV_ prefix, but with 20 fields, because there is no AM or
/// AG total.
/// </summary>
[Serializable]
public class AddedValue
{
    public float _AV_HP;
    public float _AV_DP;
    public float _AV_SP;
    public float _AV_AS;
    public float _AV_AS_PVP;
    public float _AV_AV;
    public float _AV_CR;
    public float _AV_CD;
    public float _AV_CDI;
    public float _AV_CDD;
    public float _AV_CDI_PVP;
    public float _AV_CDD_PVP;
    public float _AV_CDI_BOSS;
    public float _AV_CDD_BOSS;
    public float _AV_DI;
    public float _AV_DD;
    public float _AV_DI_PVP;
    public float _AV_DD_PVP;
    public float _AV_DI_BOSS;
    public float _AV_DD_BOSS;
    /// <summary>
    /// Zeroes all 20 totals so a new accumulation pass starts from nothing.
    /// </summary>
    public void Reset()
    {
        _AV_HP = 0;
        _AV_DP = 0;
        _AV_SP = 0;
        _AV_AS = 0;
        _AV_AS_PVP = 0;
        _AV_AV = 0;
        _AV_CR = 0;
        _AV_CD = 0;
        _AV_CDI = 0;
        _AV_CDD = 0;
        _AV_CDI_PVP = 0;
        _AV_CDD_PVP = 0;
        _AV_CDI_BOSS = 0;
        _AV_CDD_BOSS = 0;
        _AV_DI = 0;
        _AV_DD = 0;
        _AV_DI_PVP = 0;
        _AV_DD_PVP = 0;
        _AV_DI_BOSS = 0;
        _AV_DD_BOSS = 0;
    }

    /// <summary>
    /// Adds target's fields one by one, leaving target unchanged. For example, _AV_DP 10 plus 4
    /// gives 14.
    /// </summary>
    public void Accumulation(AddedValue target)
    {
        _AV_HP += target._AV_HP;
        _AV_DP += target._AV_DP;
        _AV_SP += target._AV_SP;
        _AV_AS += target._AV_AS;
        _AV_AS_PVP += target._AV_AS_PVP;
        _AV_AV += target._AV_AV;
        _AV_CR += target._AV_CR;
        _AV_CD += target._AV_CD;
        _AV_CDI += target._AV_CDI;
        _AV_CDD += target._AV_CDD;
        _AV_CDI_PVP += target._AV_CDI_PVP;
        _AV_CDD_PVP += target._AV_CDD_PVP;
        _AV_CDI_BOSS += target._AV_CDI_BOSS;
        _AV_CDD_BOSS += target._AV_CDD_BOSS;
        _AV_DI += target._AV_DI;
        _AV_DD += target._AV_DD;
        _AV_DI_PVP += target._AV_DI_PVP;
        _AV_DD_PVP += target._AV_DD_PVP;
        _AV_DI_BOSS += target._AV_DI_BOSS;
        _AV_DD_BOSS += target._AV_DD_BOSS;
    }

    /// <summary>
    /// Scaled add. For example, target._AV_CR 0.5 with multi 4 adds 2.0. A multi of 0 leaves every
    /// field as it was.
    /// </summary>
    public void AccumulationMultiple(AddedValue target, int multi)
    {
        _AV_HP += target._AV_HP * multi;
        _AV_DP += target._AV_DP * multi;
        _AV_SP += target._AV_SP * multi;
        _AV_AS += target._AV_AS * multi;
        _AV_AS_PVP += target._AV_AS_PVP * multi;
        _AV_AV += target._AV_AV * multi;
        _AV_CR += target._AV_CR * multi;
        _AV_CD += target._AV_CD * multi;
        _AV_CDI += target._AV_CDI * multi;
        _AV_CDD += target._AV_CDD * multi;
        _AV_CDI_PVP += target._AV_CDI_PVP * multi;
        _AV_CDD_PVP += target._AV_CDD_PVP * multi;
        _AV_CDI_BOSS += target._AV_CDI_BOSS * multi;
        _AV_CDD_BOSS += target._AV_CDD_BOSS * multi;
        _AV_DI += target._AV_DI * multi;
        _AV_DD += target._AV_DD * multi;
        _AV_DI_PVP += target._AV_DI_PVP * multi;
        _AV_DD_PVP += target._AV_DD_PVP * multi;
        _AV_DI_BOSS += target._AV_DI_BOSS * multi;
        _AV_DD_BOSS += target._AV_DD_BOSS * multi;
    }
}

/// <summary>
/// Three string fields, one for each named state, set in the inspector.
/// </summary>
[Serializable]
public class AnimationParams
{
    public string Idle;
    public string Attack;    
    public string Hit; 
}
/// <summary>
/// Not marked Serializable, so Unity does not show it in the inspector. _BULLET_LEVEL starts at 1,
/// while the other two fields start at 0.
/// </summary>
public class BulletValue
{
    public short _BULLET_LEVEL = 1;
    public float _BULLET_SP;
    public short _NO_CUSTOM;
}

/// <summary>
/// _NO_CUSTOM and _NO_WEAPON default to 0, but the five accessory slot numbers default to -1. A
/// fresh instance is therefore different from one whose slots were set to 0.
/// </summary>
public class CustomValue
{
    public short _NO_CUSTOM;
    public short _NO_WEAPON;

    public short _NO_NECKLACE = -1;
    public short _NO_EARRING1 = -1;
    public short _NO_EARRING2 = -1;
    public short _NO_RING1 = -1;
    public short _NO_RING2 = -1;
}

/// <summary>
/// Two groups of 22 floats: the plain fields, and _C_ fields that mirror them name for name.
/// </summary>
[Serializable]
public class StatValue
{
    public float _HP;
    public float _DP;
    public float _SP;
    public float _AS;
    public float _AS_PVP;
    public float _AV;
    public float _CR;
    public float _CD;
    public float _CDI;
    public float _CDD;
    public float _CDI_PVP;
    public float _CDD_PVP;
    public float _CDI_BOSS;
    public float _CDD_BOSS;
    public float _DI;
    public float _DD;
    public float _DI_PVP;
    public float _DD_PVP;
    public float _DI_BOSS;
    public float _DD_BOSS;
    public float _AM;
    public float _AG;
    /// <summary>
    /// Start of the _C_ group; each field pairs with the plain field of the same suffix above.
    /// </summary>
    public float _C_HP;
    public float _C_DP;
    public float _C_SP;
    public float _C_AS;
    public float _C_AS_PVP;
    public float _C_AV;
    public float _C_CR;
    public float _C_CD;
    public float _C_CDI;
    public float _C_CDD;
    public float _C_CDI_PVP;
    public float _C_CDD_PVP;
    public float _C_CDI_BOSS;
    public float _C_CDD_BOSS;
    public float _C_DI;
    public float _C_DD;
    public float _C_DI_PVP;
    public float _C_DD_PVP;
    public float _C_DI_BOSS;
    public float _C_DD_BOSS;
    public float _C_AM;
    public float _C_AG;

   

    /// <summary>
    /// Overwrites every field in both groups from copy. Because all fields are floats, later
    /// changes to copy do not reach this instance. A null copy throws before anything is assigned.
    /// </summary>
    public void Copy(StatValue copy)
    {
        _HP = copy._HP;
        _DP = copy._DP;
        _SP = copy._SP;
        _AS = copy._AS;
        _AS_PVP = copy._AS_PVP;
        _AV = copy._AV;
        _CR = copy._CR;
        _CD = copy._CD;
        _CDI = copy._CDI;
        _CDD = copy._CDD;
        _CDI_PVP = copy._CDI_PVP;
        _CDD_PVP = copy._CDD_PVP;
        _CDI_BOSS = copy._CDI_BOSS;
        _CDD_BOSS = copy._CDD_BOSS;
        _DI = copy._DI;
        _DD = copy._DD;
        _DI_PVP = copy._DI_PVP;
        _DD_PVP = copy._DD_PVP;
        _DI_BOSS = copy._DI_BOSS;
        _DD_BOSS = copy._DD_BOSS;
        _AM = copy._AM;
        _AG = copy._AG;
        _C_HP = copy._C_HP;
        _C_DP = copy._C_DP;
        _C_SP = copy._C_SP;
        _C_AS = copy._C_AS;
        _C_AS_PVP = copy._C_AS_PVP;
        _C_AV = copy._C_AV;
        _C_CR = copy._C_CR;
        _C_CD = copy._C_CD;
        _C_CDI = copy._C_CDI;
        _C_CDD = copy._C_CDD;
        _C_CDI_PVP = copy._C_CDI_PVP;
        _C_CDD_PVP = copy._C_CDD_PVP;
        _C_CDI_BOSS = copy._C_CDI_BOSS;
        _C_CDD_BOSS = copy._C_CDD_BOSS;
        _C_DI = copy._C_DI;
        _C_DD = copy._C_DD;
        _C_DI_PVP = copy._C_DI_PVP;
        _C_DD_PVP = copy._C_DD_PVP;
        _C_DI_BOSS = copy._C_DI_BOSS;
        _C_DD_BOSS = copy._C_DD_BOSS;
        _C_AM = copy._C_AM;
        _C_AG = copy._C_AG;
    }
}

/// <summary>
/// Holds only the two percent stats that AddedPercent has and AddedValue lacks.
/// </summary>
[Serializable]
public class StatValueDrone
{
    public float _AP_AM;
    public float _AP_AG;
}

/// <summary>
/// Holds two percent fields under the same names AddedPercent uses.
/// </summary>
[Serializable]
public class StatValueFlag
{
    public float _AP_DP;
    public float _AP_CR;
}
[Serializable]
public class TankParams
{
    /// <summary>
    /// Header draws the label "Common" above the field in the Unity inspector; it has no effect at
    /// runtime.
    /// </summary>
    [Header("Common")]
    public CannonBall CannonBall;
}
