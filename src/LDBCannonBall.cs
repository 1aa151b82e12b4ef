/*
 * Cannonball stat asset using the same steps as the bullet asset. ComputeStat resets the
 * accumulators, seeds _ADDEDVALUE._AV_SP from the base _AV_SP, and adds the bonuses of the LocalDB
 * cannonball custom picked by _NO_CUSTOM. It then copies the total into _STATVALUE._C_SP. The
 * asset also records equipment slot numbers for necklace, earrings and rings.
 */
using UnityEngine;

[CreateAssetMenu(fileName="LDBCannonBall", menuName = "Local DB/CannonBall", order = 7)]
public class LDBCannonBall : ScriptableObject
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

		_ADDEDVALUE._AV_SP = _AV_SP;
	}

	public void Accumulation(AddedValue ADDEDVALUE, AddedPercent ADDEDPERCENT)
	{
		_ADDEDVALUE.Accumulation(ADDEDVALUE);
		_ADDEDPERCENT.Accumulation(ADDEDPERCENT);
	}

	public void ComputeAddedValue()
	{
		_STATVALUE._C_SP = _ADDEDVALUE._AV_SP;
	}

	public void ComputeStat()
	{
		ResetAddedValue();

		// _NO_CUSTOM must be a valid key into LocalDB's _CANNONBALLCUSTOMS, and the entry's
		// bonuses are added after the reset seeding.
		LDBCustomCannonBall ldb = LocalDB.Instance._CANNONBALLCUSTOMS[_NO_CUSTOM];
		Accumulation(ldb._ADDEDVALUE, ldb._ADDEDPERCENT);

		ComputeAddedValue();
	}
}
