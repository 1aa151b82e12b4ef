/*
 * ScriptableObject asset for a grenade that turns a custom's bonuses into a computed speed value.
 * ComputeStat runs the whole pipeline: it resets the accumulators, seeds the flat SP with the
 * asset's passive value, adds the chosen custom's bonuses from the shared LocalDB, then writes the
 * result into _STATVALUE.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBGrenade", menuName = "Local DB/Grenade", order = 7)]
public class LDBGrenade : ScriptableObject
{
    [Header("-- Passive Drone--")]
    public float _AV_SP;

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
        // Assigned after Reset so the passive SP survives the clear and the custom's flat SP adds
        // onto it.
        _ADDEDVALUE._AV_SP = _AV_SP;
    }

    public void Accumulation(AddedValue ADDEDVALUE, AddedPercent ADDEDPERCENT)
    {
        _ADDEDVALUE.Accumulation(ADDEDVALUE);
        _ADDEDPERCENT.Accumulation(ADDEDPERCENT);
    }

    public void ComputeAddedValue()
    {
        // Only flat SP reaches the stat, so accumulated percent bonuses have no effect on the
        // grenade's computed values.
        _STATVALUE._C_SP = _ADDEDVALUE._AV_SP; //고정
    }

    /// <summary>
    /// Reset must come first, or repeated calls keep stacking the grenade custom bonuses.
    /// </summary>
    public void ComputeStat()
    {
        ResetAddedValue();

        // _NO_CUSTOM must be a valid index into _GRENADECUSTOMS.
        LDBCustomGrenade ldb = LocalDB.Instance._GRENADECUSTOMS[_NO_CUSTOM];
        Accumulation(ldb._ADDEDVALUE, ldb._ADDEDPERCENT);

        ComputeAddedValue();
    }
}
