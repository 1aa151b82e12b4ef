/*
 * Asset pairing a name and target upgrade type with a float _ACQ_VALUE, unlike the integer one in
 * LDBUpgradeSkill.
 */
using UnityEngine;
using DB;
using System;

[CreateAssetMenu(fileName = "LDBUpgradeTarget", menuName = "Local DB/UpgradeTarget", order = 5)]
public class LDBUpgradeTarget : ScriptableObject
{
    [Header("-- Name --")]
    public string _NAME;
    [Header("-- Type --")]
    public UpgradeTargetType _UPGRADE_TARGET_TYPE;

    [Header("-- Acq Value--")]
    public float _ACQ_VALUE;
}
