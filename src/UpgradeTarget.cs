/*
 * Builds the target rows of an upgrade list from LocalDB. For each non-null _UPGRADE_TARGET entry
 * it reads the HP or mineral level from _TARGET, formats the localized effect with _ACQ_VALUE and
 * passes the title, level, effect and costs to _UPGRADELIST.Populate. Release clears the list.
 */
using UnityEngine;
using Lean.Localization;

public class UpgradeTarget : MonoBehaviour {
	public UpgradeList _UPGRADELIST;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Initialize()
	{
		int len = LocalDB.Instance._UPGRADE_TARGET.Length;
		for(int n = 0; n < len; n++)
		{
			LDBUpgradeTarget ldb_upgrade_target = LocalDB.Instance._UPGRADE_TARGET[n];
			if(ldb_upgrade_target != null)
			{
				// NAME
				string title = LeanLocalization.GetTranslationText(ldb_upgrade_target._NAME);
				// LEVEL
				int level = 1;
				// EFFECT
				string effect = string.Empty;
				// COST
				int mineral = 0;
				int gas = 0;

				bool action = false;
				
				switch(ldb_upgrade_target._UPGRADE_TARGET_TYPE) {
				case UpgradeTargetType.Hp :
					level = LocalDB.Instance._TARGET._HP_LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_target._NAME + "-Effect"), ldb_upgrade_target._ACQ_VALUE);
					action = true;
					// The mineral cost comes from a per-level array at level - 1, so level 1 reads
					// entry 0, while gas is one fixed value for every level.
					mineral = LocalDB.Instance._LEVELUP_COST._TARGET_HP_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._TARGET_HP_GAS;
					break;
				case UpgradeTargetType.Mineral :
					level = LocalDB.Instance._TARGET._MINERAL_LEVEL;
					effect = string.Format(LeanLocalization.GetTranslationText(ldb_upgrade_target._NAME + "-Effect"), ldb_upgrade_target._ACQ_VALUE);
					action = true;
					mineral = LocalDB.Instance._LEVELUP_COST._TARGET_MINERAL_MINERAL[level - 1];
					gas = LocalDB.Instance._LEVELUP_COST._TARGET_MINERAL_GAS;
					break;
				}
				
				// Both target types are always actionable, and n keeps the gaps left by null
				// entries.
				_UPGRADELIST.Populate(UpgradeType.Target, action, n, title, level, effect, mineral, gas);
			}
		}
	}
	
	public void Release()
	{
		_UPGRADELIST.Clear();
	}
}
