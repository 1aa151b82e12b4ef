/*
 * Links the marine, bullet, second marine, grenade, tank, cannonball, drone and two flag assets.
 * Each optional unit is paired with a short _HAS_* value, and the asset holds rank and level
 * values for the marine and each unit.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBOther", menuName = "Local DB/Other", order = 1)]
public class LDBOther : ScriptableObject
{
    public LDBMarine _MARINE;
    public LDBBullet _BULLET;

    [Header("-- Marine2 --")]
    public short _HAS_MARINE2;
    public LDBMarine2 _MARINE2;
    public LDBGrenade _GRENADE;

    [Header("-- Tank --")]
    public short _HAS_TANK;
    public LDBTank _TANK;
    public LDBCannonBall _CANNONBALL;

    [Header("-- Drone --")]
    public short _HAS_DRONE;
    public LDBDrone _DRONE;

	[Header("-- Flag1 --")]
	public short _HAS_FLAG1;
	public LDBFlag _FLAG1;

	[Header("-- Flag2 --")]
	public short _HAS_FLAG2;
	public LDBFlag _FLAG2;

    /// <summary>
    /// In a new asset, _HAS_MARINE and every rank and level field below default to 1, while the
    /// other _HAS_* fields default to 0.
    /// </summary>
    [Header("-- Marine --")]
    public short _HAS_MARINE = 1;
    public short _MARINE_RANK = 1;
    public short _MARINE_LEVEL = 1;
    public short _BULLET_LEVEL = 1;

    public short _MARINE2_LEVEL = 1;
    public short _GRENADE_LEVEL = 1;
    public short _TANK_LEVEL = 1;
    public short _CANNONBALL_LEVEL = 1;
    public short _DRONE_LEVEL = 1;

	public short _FLAG1_LEVEL = 1;

	public short _FLAG2_LEVEL = 1;
}
