/*
 * Asset for a consumable upgrade: name, type, and a flat and percentage bonus pair of the same
 * kinds LDBTank.Accumulation accepts.
 */
using UnityEngine;
using DB;
using System;

[CreateAssetMenu(fileName = "LDBUpgradeConsume", menuName = "Local DB/UpgradeConsume", order = 5)]
public class LDBUpgradeConsume : ScriptableObject
{
    [Header("-- Name --")]
    public string _NAME;
    [Header("-- Type --")]
    public UpgradeConsumeType _UPGRADE_CONSUME_TYPE;

    [Header("-- Added Value--")]
    public AddedValue _ADDEDVALUE;

    [Header("-- Added Percent--")]
    public AddedPercent _ADDEDPERCENT;
}
