/*
 * Editor-created asset holding a drone's passive percentages, derived stats and equipment numbers;
 * ResetAddedValue reseeds the bonuses, Accumulation folds in each source's values, then
 * ComputeAddedValue copies the results into the stat value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBDrone", menuName = "Local DB/Drone", order = 1)]
public class LDBDrone : ScriptableObject
{
	[Header("-- Passive Drone--")]
	public float _AP_AM;
	public float _AP_AG;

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

		// Seeded after the Reset so the drone's own passives survive it and form the starting
		// point for later Accumulation calls.
		_ADDEDPERCENT._AP_AM = _AP_AM;
		_ADDEDPERCENT._AP_AG = _AP_AG;
	}

	public void Accumulation(AddedValue ADDEDVALUE, AddedPercent ADDEDPERCENT)
	{
		_ADDEDVALUE.Accumulation(ADDEDVALUE);
		_ADDEDPERCENT.Accumulation(ADDEDPERCENT);
	}

	public void ComputeAddedValue()
	{
		// Only these four percent fields reach the stat value; the accumulated added values are
		// not copied here.
		_STATVALUE._C_AS = _ADDEDPERCENT._AP_AS;
		_STATVALUE._C_AV = _ADDEDPERCENT._AP_AV;
		_STATVALUE._C_AM = _ADDEDPERCENT._AP_AM;
		_STATVALUE._C_AG = _ADDEDPERCENT._AP_AG;
	}
}
