/*
 * ScriptableObject asset for the marine's base stats, its bonus accumulators and its equipped item
 * indices. Callers reset the flat and percent accumulators, add each bonus source, optionally
 * scaled by a count, then call ComputeAddedValue. That call derives every computed stat: most are
 * base times percent over 100 plus the flat bonus, while a few are copied from the percent block
 * unchanged. Because each computed field is first assigned, repeated calls with the same
 * accumulators give the same result.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBMarine", menuName = "Local DB/Marine", order = 1)]
public class LDBMarine : ScriptableObject
{
    [Header("-- Stat Value--")]
    public StatValue _STATVALUE;

    [Header("-- Added Value--")]
    public AddedValue _ADDEDVALUE;

    [Header("-- Added Percent--")]
    public AddedPercent _ADDEDPERCENT;

    [Header("-- Equipment --")]
    public int _NO_CUSTOM;
    public int _NO_NECKLACE;
    public int _NO_EARRING1;
    public int _NO_EARRING2;
    public int _NO_RING1;
    public int _NO_RING2;
    public int _NO_WEAPON;

    public void ResetAddedValue()
    {
        _ADDEDVALUE.Reset();
        _ADDEDPERCENT.Reset();
    }

    public void Accumulation(AddedValue ADDEDVALUE, AddedPercent ADDEDPERCENT)
    {
        _ADDEDVALUE.Accumulation(ADDEDVALUE);
        _ADDEDPERCENT.Accumulation(ADDEDPERCENT);
    }

    /// <summary>
    /// Same as Accumulation, but each source's values are weighted by multi inside the value types,
    /// for bonuses that stack by count.
    /// </summary>
    public void AccumulationMultiple(AddedValue ADDEDVALUE, AddedPercent ADDEDPERCENT, int multi)
    {
        _ADDEDVALUE.AccumulationMultiple(ADDEDVALUE, multi);
        _ADDEDPERCENT.AccumulationMultiple(ADDEDPERCENT, multi);
    }

    public void ComputeAddedValue()
    {
        // Percent is a full multiplier, not an increase: with _HP 200 and _AP_HP 150, _C_HP
        // becomes 300 before the flat bonus. A percent of 0 yields 0 plus only the flat bonus.
        _STATVALUE._C_HP = _STATVALUE._HP * (_ADDEDPERCENT._AP_HP / 100f);
        _STATVALUE._C_DP = _STATVALUE._DP * (_ADDEDPERCENT._AP_DP / 100f);
        _STATVALUE._C_SP = _STATVALUE._SP * (_ADDEDPERCENT._AP_SP / 100f);
        _STATVALUE._C_AS = _STATVALUE._AS * (_ADDEDPERCENT._AP_AS / 100f);
        _STATVALUE._C_AS_PVP = _STATVALUE._AS_PVP * (_ADDEDPERCENT._AP_AS_PVP / 100f);
        // Fixed stats take the accumulated percent directly, with no base and no flat term.
        _STATVALUE._C_AV = _ADDEDPERCENT._AP_AV; //고정

        // CR gets no flat addition below, so the percent is its whole value.
        _STATVALUE._C_CR = _ADDEDPERCENT._AP_CR; //고정
        _STATVALUE._C_CD = _STATVALUE._CD * (_ADDEDPERCENT._AP_CD / 100f);

        _STATVALUE._C_CDI = _STATVALUE._CDI * (_ADDEDPERCENT._AP_CDI / 100f);
        _STATVALUE._C_CDD = _STATVALUE._CDD * (_ADDEDPERCENT._AP_CDD / 100f);

        _STATVALUE._C_CDI_PVP = _STATVALUE._CDI_PVP * (_ADDEDPERCENT._AP_CDI_PVP / 100f);
        _STATVALUE._C_CDD_PVP = _STATVALUE._CDD_PVP * (_ADDEDPERCENT._AP_CDD_PVP / 100f);

        _STATVALUE._C_CDI_BOSS = _STATVALUE._CDI_BOSS * (_ADDEDPERCENT._AP_CDI_BOSS / 100f);
        _STATVALUE._C_CDD_BOSS = _STATVALUE._CDD_BOSS * (_ADDEDPERCENT._AP_CDD_BOSS / 100f);

        _STATVALUE._C_DI = _STATVALUE._DI * (_ADDEDPERCENT._AP_DI / 100f);
        _STATVALUE._C_DD = _STATVALUE._DD * (_ADDEDPERCENT._AP_DD / 100f);

        _STATVALUE._C_DI_PVP = _STATVALUE._DI_PVP * (_ADDEDPERCENT._AP_DI_PVP / 100f);
        _STATVALUE._C_DD_PVP = _STATVALUE._DD_PVP * (_ADDEDPERCENT._AP_DD_PVP / 100f);

        _STATVALUE._C_DI_BOSS = _STATVALUE._DI_BOSS * (_ADDEDPERCENT._AP_DI_BOSS / 100f);
        _STATVALUE._C_DD_BOSS = _STATVALUE._DD_BOSS * (_ADDEDPERCENT._AP_DD_BOSS / 100f);

        // AM and AG are fixed copies as well, and like CR they receive no flat term.
        _STATVALUE._C_AM = _ADDEDPERCENT._AP_AM; //고정
        _STATVALUE._C_AG = _ADDEDPERCENT._AP_AG; //고정

        // 합연산
        _STATVALUE._C_HP += _ADDEDVALUE._AV_HP;
        _STATVALUE._C_DP += _ADDEDVALUE._AV_DP;
        _STATVALUE._C_SP += _ADDEDVALUE._AV_SP;
        _STATVALUE._C_AS += _ADDEDVALUE._AV_AS;
        _STATVALUE._C_AS_PVP += _ADDEDVALUE._AV_AS_PVP;

        // CR is skipped in this pass, so only CD among the crit stats gets a flat bonus.
        _STATVALUE._C_CD += _ADDEDVALUE._AV_CD;

        _STATVALUE._C_CDI += _ADDEDVALUE._AV_CDI;
        _STATVALUE._C_CDD += _ADDEDVALUE._AV_CDD;

        _STATVALUE._C_CDI_PVP += _ADDEDVALUE._AV_CDI_PVP;
        _STATVALUE._C_CDD_PVP += _ADDEDVALUE._AV_CDD_PVP;

        _STATVALUE._C_CDI_BOSS += _ADDEDVALUE._AV_CDI_BOSS;
        _STATVALUE._C_CDD_BOSS += _ADDEDVALUE._AV_CDD_BOSS;

        _STATVALUE._C_DI += _ADDEDVALUE._AV_DI;
        _STATVALUE._C_DD += _ADDEDVALUE._AV_DD;

        _STATVALUE._C_DI_PVP += _ADDEDVALUE._AV_DI_PVP;
        _STATVALUE._C_DD_PVP += _ADDEDVALUE._AV_DD_PVP;

        _STATVALUE._C_DI_BOSS += _ADDEDVALUE._AV_DI_BOSS;
        _STATVALUE._C_DD_BOSS += _ADDEDVALUE._AV_DD_BOSS;
    }
}
