/*
 * Builds the skill rows of an upgrade list from LocalDB. Initialize walks _UPGRADE_SKILL and skips
 * nulls. For each remaining entry it reads the skill's level from _SKILLS, formats a localized
 * effect with _ACQ_VALUE, looks up the next-level mineral and gas costs and passes the row to
 * _UPGRADELIST.Populate. Release clears that list.
 */
using UnityEngine;
using Lean.Localization;

public class UpgradeSkill : MonoBehaviour {
	public UpgradeList _UPGRADELIST;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Initialize()
	{
		int len = LocalDB.Instance._UPGRADE_SKILL.Length;
		for(int n = 0; n < len; n++)
		{
			LDBUpgradeSkill ldb_upgrade_skill = LocalDB.Instance._UPGRADE_SKILL[n];
			if(ldb_upgrade_skill != null)
			{
				// NAME
				string title = LeanLocalization.GetTranslationText(ldb_upgrade_skill._NAME);
				// LEVEL
				int level = 1;
				// EFFECT
				string effect = string.Empty;
				// COST
				int mineral = 0;
				int gas = 0;

				bool action = false;

				// Only SteamPack, DropShip, ThreeShot, Infection and Drilling have cases, so any
				// other SkillType still yields a row with level 1, empty effect, zero cost and
				// action false.
				switch(ldb_upgrade_skill._UPGRADE_SKILL_TYPE) {
				case SkillType.SteamPack :
					// _SKILLS is indexed by the enum's integer value, so its order must follow
					// SkillType: SteamPack reads _SKILLS[0] and Drilling reads _SKILLS[4].
					LDBSkill steampack = LocalDB.Instance._SKILLS[(int)ldb_upgrade_skill._UPGRADE_SKILL_TYPE];
					level = steampack._LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_skill._NAME + "-Effect"), ldb_upgrade_skill._ACQ_VALUE);
					// Every handled skill is actionable, with no ownership check like the one
					// heroes have.
					action = true;
					// A skill at level 2 reads index 1 of its cost arrays, and a level below 1 or
					// past the table length throws.
					mineral = LocalDB.Instance._LEVELUP_COST._SKILL_STEAMPACK_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._SKILL_STEAMPACK_GAS[level - 1];
					break;
				case SkillType.DropShip :
					LDBSkill dropship = LocalDB.Instance._SKILLS[(int)ldb_upgrade_skill._UPGRADE_SKILL_TYPE];
					level = dropship._LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_skill._NAME + "-Effect"), ldb_upgrade_skill._ACQ_VALUE);
					action = true;
					mineral = LocalDB.Instance._LEVELUP_COST._SKILL_DROPSHIP_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._SKILL_DROPSHIP_GAS[level - 1];
					break;
				case SkillType.ThreeShot :
					LDBSkill threeShot = LocalDB.Instance._SKILLS[(int)ldb_upgrade_skill._UPGRADE_SKILL_TYPE];
					level = threeShot._LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_skill._NAME + "-Effect"), ldb_upgrade_skill._ACQ_VALUE);
					action = true;
					mineral = LocalDB.Instance._LEVELUP_COST._SKILL_THREESHOT_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._SKILL_THREESHOT_GAS[level - 1];
					break;
				case SkillType.Infection :
					LDBSkill infection = LocalDB.Instance._SKILLS[(int)ldb_upgrade_skill._UPGRADE_SKILL_TYPE];
					level = infection._LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_skill._NAME + "-Effect"), ldb_upgrade_skill._ACQ_VALUE);
					action = true;
					mineral = LocalDB.Instance._LEVELUP_COST._SKILL_INFECTION_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._SKILL_INFECTION_GAS[level - 1];
					break;
				case SkillType.Drilling :
					LDBSkill drilling = LocalDB.Instance._SKILLS[(int)ldb_upgrade_skill._UPGRADE_SKILL_TYPE];
					level = drilling._LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_skill._NAME + "-Effect"), ldb_upgrade_skill._ACQ_VALUE);
					action = true;
					mineral = LocalDB.Instance._LEVELUP_COST._SKILL_DRILLING_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._SKILL_DRILLING_GAS[level - 1];
					break;
				}

				// n is the position in _UPGRADE_SKILL, not the skill type, and keeps gaps where
				// entries were null.
				_UPGRADELIST.Populate(UpgradeType.Skill, action, n, title, level, effect, mineral, gas);
			}
		}
	}

	public void Release()
	{
		_UPGRADELIST.Clear();
	}
}
