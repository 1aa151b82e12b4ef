/*
 * Asset for a hero upgrade: name, type, and a flat and percentage bonus pair of the same kinds
 * LDBTank.Accumulation accepts.
 */
using UnityEngine;
using DB;
using System;

[CreateAssetMenu(fileName = "LDBUpgradeHero", menuName = "Local DB/UpgradeHero", order = 5)]
public class LDBUpgradeHero : ScriptableObject
{
    [Header("-- Name --")]
    public string _NAME;
    [Header("-- Type --")]
    public UpgradeHeroType _UPGRADE_HERO_TYPE;

    [Header("-- Added Value--")]
    public AddedValue _ADDEDVALUE;

    [Header("-- Added Percent--")]
    public AddedPercent _ADDEDPERCENT;
}
