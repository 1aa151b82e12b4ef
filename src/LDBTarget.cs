/*
 * Asset holding two float effects and three short numbers; both levels default to 1, the rest to
 * 0.
 */
using UnityEngine;
using DB;

[CreateAssetMenu(fileName = "LDBTarget", menuName = "Local DB/Target", order = 10)]
public class LDBTarget : ScriptableObject
{
    public float _HP_EFFECT = 0;
    public float _MINERAL_EFFECT = 0;
    public short _NO_CUSTOM = 0;
    public short _HP_LEVEL = 1;
    public short _MINERAL_LEVEL = 1;
}
