/*
 * Asset pairing a name and SkillType with an integer _ACQ_VALUE; it has no behaviour, only
 * Inspector-set fields.
 */
using UnityEngine;
using DB;
using System;

[CreateAssetMenu(fileName = "LDBUpgradeSkill", menuName = "Local DB/UpgradeSkill", order = 5)]
public class LDBUpgradeSkill : ScriptableObject
{
    [Header("-- Name --")]
    public string _NAME;
    [Header("-- Type --")]
    public SkillType _UPGRADE_SKILL_TYPE;

    [Header("-- Acq Value--")]
    public int _ACQ_VALUE;
}
