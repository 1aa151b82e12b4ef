/*
 * Builds the hero rows of an upgrade list from LocalDB. Initialize walks _UPGRADE_HERO and skips
 * null entries. For each remaining entry it gathers a localized title, the hero's current level,
 * localized effect text, the next level's mineral and gas cost and whether the row is actionable,
 * then hands them to _UPGRADELIST.Populate. Release clears the same list. Start and Update are
 * empty, so nothing runs until Initialize is called.
 */
using UnityEngine;
using Lean.Localization;

public class UpgradeHero : MonoBehaviour {
	/// <summary>
	/// This list receives every row, so it must be assigned before Initialize or Release run.
	/// </summary>
	public UpgradeList _UPGRADELIST;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Initialize() {
		int len = LocalDB.Instance._UPGRADE_HERO.Length;
		for(int n = 0; n < len; n++)
		{
			LDBUpgradeHero ldb_upgrade_hero = LocalDB.Instance._UPGRADE_HERO[n];
			if(ldb_upgrade_hero != null)
			{
				// NAME
				string title = LeanLocalization.GetTranslationText(ldb_upgrade_hero._NAME);
				// LEVEL
				int level = 1;
				// EFFECT
				string effect = string.Empty;
				// COST
				int mineral = 0;
				int gas = 0;

				bool action = false;

				// Every UpgradeHeroType member has a case, and the effect key is _NAME plus
				// "-Effect", used as a format string whose placeholders get that hero's added
				// values or percents.
				switch(ldb_upgrade_hero._UPGRADE_HERO_TYPE) {
				case UpgradeHeroType.Marine :
					level = LocalDB.Instance._MARINE_LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_hero._NAME + "-Effect"), ldb_upgrade_hero._ADDEDVALUE._AV_HP, ldb_upgrade_hero._ADDEDVALUE._AV_DP, ldb_upgrade_hero._ADDEDVALUE._AV_SP, ldb_upgrade_hero._ADDEDVALUE._AV_CD);
					// Marine is always actionable, while the other heroes are actionable only
					// while their _HAS_ count is above zero.
					action = true;
					// Cost tables are indexed by level - 1, so a level of 3 reads entry 2, and a
					// level below 1 or past the table length throws.
					mineral = LocalDB.Instance._LEVELUP_COST._MARINE_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._MARINE_GAS[level - 1];
					break;
				case UpgradeHeroType.Marine2 :
					level = LocalDB.Instance._MARINE2_LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_hero._NAME + "-Effect"), ldb_upgrade_hero._ADDEDVALUE._AV_SP);
					action = LocalDB.Instance._HAS_MARINE2 > 0;
					mineral = LocalDB.Instance._LEVELUP_COST._MARINE2_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._MARINE2_GAS[level - 1];
					break;
				case UpgradeHeroType.Tank :
					level = LocalDB.Instance._TANK_LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_hero._NAME + "-Effect"), ldb_upgrade_hero._ADDEDVALUE._AV_SP);
					action = LocalDB.Instance._HAS_TANK > 0;
					mineral = LocalDB.Instance._LEVELUP_COST._TANK_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._TANK_GAS[level - 1];
					break;
				case UpgradeHeroType.Drone :
					level = LocalDB.Instance._DRONE_LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_hero._NAME + "-Effect"), ldb_upgrade_hero._ADDEDPERCENT._AP_AM, ldb_upgrade_hero._ADDEDPERCENT._AP_AG);
					action = LocalDB.Instance._HAS_DRONE > 0;
					mineral = LocalDB.Instance._LEVELUP_COST._DRONE_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._DRONE_GAS[level - 1];
					break;
				case UpgradeHeroType.Flag1 :
					level = LocalDB.Instance._FLAG1_LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_hero._NAME + "-Effect"), ldb_upgrade_hero._ADDEDPERCENT._AP_CR);
					action = LocalDB.Instance._HAS_FLAG1 > 0;
					mineral = LocalDB.Instance._LEVELUP_COST._FLAG1_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._FLAG1_GAS[level - 1];
					break;
				case UpgradeHeroType.Flag2 :
					level = LocalDB.Instance._FLAG2_LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_hero._NAME + "-Effect"), ldb_upgrade_hero._ADDEDPERCENT._AP_DP);
					action = LocalDB.Instance._HAS_FLAG2 > 0;
					mineral = LocalDB.Instance._LEVELUP_COST._FLAG2_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._FLAG2_GAS[level - 1];
					break;
				}

				// n is the position in _UPGRADE_HERO, so skipped null entries leave gaps in the
				// indices passed on.
				_UPGRADELIST.Populate(UpgradeType.Hero, action, n, title, level, effect, mineral, gas);
			}
		}
	}

	public void Release()
	{
		_UPGRADELIST.Clear();
	}
}
