/*
 * ScriptableObject asset holding a flag unit's stats and its passive DP and CR percents. The
 * expected call order is ResetAddedValue, then Accumulation once per bonus source, then
 * ComputeAddedValue. Reset clears both accumulators and seeds the percent block with the passive
 * values. Compute copies six percent fields straight into the computed stat fields.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBFlag", menuName = "Local DB/Flag", order = 1)]
public class LDBFlag : ScriptableObject
{
    [Header("-- Passive Drone--")]
    public float _AP_DP;
    public float _AP_CR;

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

    public void ResetAddedValue()
    {
        _ADDEDVALUE.Reset();
        _ADDEDPERCENT.Reset();
        // Seeding happens after Reset so the passive percents are the starting point that later
        // Accumulation calls add onto.
        _ADDEDPERCENT._AP_DP = _AP_DP;
        _ADDEDPERCENT._AP_CR = _AP_CR;
    }

    public void Accumulation(AddedValue ADDEDVALUE, AddedPercent ADDEDPERCENT)
    {
        _ADDEDVALUE.Accumulation(ADDEDVALUE);
        _ADDEDPERCENT.Accumulation(ADDEDPERCENT);
    }

    public void ComputeAddedValue()
    {
        // Percents are copied as-is rather than scaled against a base stat, and _ADDEDVALUE is
        // never read here, so flat bonuses have no effect on this unit.
        _STATVALUE._C_DP = _ADDEDPERCENT._AP_DP;
        _STATVALUE._C_CR = _ADDEDPERCENT._AP_CR;
        _STATVALUE._C_CDI = _ADDEDPERCENT._AP_CDI;
        _STATVALUE._C_CDD = _ADDEDPERCENT._AP_CDD;
        _STATVALUE._C_DI = _ADDEDPERCENT._AP_DI;
        _STATVALUE._C_DD = _ADDEDPERCENT._AP_DD;
    }
}
