/*
 * Holds a tank's base stats with running flat and percentage bonus totals, and derives the _C_
 * stat fields from them. ResetAddedValue and Accumulation only forward to the two totals;
 * ComputeAddedValue then reads both totals, so it reflects only what was accumulated before it
 * runs.
 */
using UnityEngine;
using DB;

[CreateAssetMenu(fileName = "LDBTank", menuName = "Local DB/Tank", order = 1)]
public class LDBTank : ScriptableObject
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

    /// <summary>
    /// Forwards to each total's own Reset method before a new set of sources is accumulated.
    /// </summary>
    public void ResetAddedValue()
    {


        _ADDEDVALUE.Reset();
        _ADDEDPERCENT.Reset();
    }

    /// <summary>
    /// Makes no null check; each argument goes straight to the matching total's Accumulation.
    /// </summary>
    public void Accumulation(AddedValue ADDEDVALUE, AddedPercent ADDEDPERCENT)
    {

        _ADDEDVALUE.Accumulation(ADDEDVALUE);
        _ADDEDPERCENT.Accumulation(ADDEDPERCENT);
    }

    /// <summary>
    /// Assigns every _C_ field it sets rather than adding to the old value, so repeated calls with
    /// unchanged totals give the same result.
    /// </summary>
    public void ComputeAddedValue()
    {
        // Base × percent/100: _HP 1000 with _AP_HP 20 gives 200, and the flat step below adds
        // _AV_HP 50 for 250; a percent of 0 leaves only the flat bonus.
        _STATVALUE._C_HP = _STATVALUE._HP * (_ADDEDPERCENT._AP_HP / 100f);
        _STATVALUE._C_DP = _STATVALUE._DP * (_ADDEDPERCENT._AP_DP / 100f);
        _STATVALUE._C_SP = _STATVALUE._SP * (_ADDEDPERCENT._AP_SP / 100f);
        _STATVALUE._C_AS = _STATVALUE._AS * (_ADDEDPERCENT._AP_AS / 100f);
        _STATVALUE._C_AS_PVP = _STATVALUE._AS_PVP * (_ADDEDPERCENT._AP_AS_PVP / 100f);
        // _C_AV, _C_CR, _C_AM and _C_AG take the percent total as is, with no base multiplier and
        // no flat addition.
        _STATVALUE._C_AV = _ADDEDPERCENT._AP_AV;
        _STATVALUE._C_CR = _ADDEDPERCENT._AP_CR;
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
        _STATVALUE._C_AM = _ADDEDPERCENT._AP_AM;
        _STATVALUE._C_AG = _ADDEDPERCENT._AP_AG;


        // Flat bonuses are added after the percent products, so the percentages never scale them.
        _STATVALUE._C_HP += _ADDEDVALUE._AV_HP;
        _STATVALUE._C_DP += _ADDEDVALUE._AV_DP;
        _STATVALUE._C_SP += _ADDEDVALUE._AV_SP;
        _STATVALUE._C_AS += _ADDEDVALUE._AV_AS;
        _STATVALUE._C_AS_PVP += _ADDEDVALUE._AV_AS_PVP;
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
