/*
 * Fills an upgrade list with one row per consumable upgrade in LocalDB. Each row shows the
 * localized name, the current level, a localized effect text holding the added value, and the
 * mineral and gas cost for the next level. The bullet row is always flagged; the grenade and
 * cannonball rows are flagged only when the player owns the matching unit. Release clears the
 * list.
 */
using RewardAd;
using UnityEngine;

public class UpgradeConsume : MonoBehaviour
{
    public UpgradeList _UPGRADELIST;

    public void Initialize()
    {
        // The array index is passed as the row id, and null entries are skipped without
        // renumbering, so ids keep matching array positions.
        for (int i = 0; i < LocalDB.Instance._UPGRADE_CONSUME.Length; i++)
        {
            LDBUpgradeConsume ldbUpgrade = LocalDB.Instance._UPGRADE_CONSUME[i];
            if (ldbUpgrade != null)
            {
                string name = Lean.Localization.LeanLocalization.GetTranslationText(ldbUpgrade._NAME);
                int level = 1;
                string effect = string.Empty;
                int mineral = 0;
                int gas = 0;
                bool mineralFlag = false;

                // A type that matches no case keeps the defaults: level 1, empty effect, zero
                // costs and flag false.
                switch(ldbUpgrade._UPGRADE_CONSUME_TYPE)
                {
                    case UpgradeConsumeType.Bullet:
                        level = LocalDB.Instance._BULLET_LEVEL;
                        // The effect key is the name plus "-Effect", and _AV_SP fills its {0}
                        // placeholder.
                        effect = string.Format(Lean.Localization.LeanLocalization.GetTranslationText(ldbUpgrade._NAME + "-Effect"), ldbUpgrade._ADDEDVALUE._AV_SP);
                        mineralFlag = true;
                        // Mineral costs are indexed by level minus 1, so level 1 reads the first
                        // entry. The level must be at least 1 and within the array. Gas is one
                        // value for every level.
                        mineral = LocalDB.Instance._LEVELUP_COST._BULLET_MINERAL[level - 1];
                        gas = LocalDB.Instance._LEVELUP_COST._BULLET_GAS;
                        break;
                    case UpgradeConsumeType.Grenede:
                        level = LocalDB.Instance._GRENADE_LEVEL;
                        effect = string.Format(Lean.Localization.LeanLocalization.GetTranslationText(ldbUpgrade._NAME + "-Effect"), ldbUpgrade._ADDEDVALUE._AV_SP);
                        mineralFlag = LocalDB.Instance._HAS_MARINE2 > 0;
                        mineral = LocalDB.Instance._LEVELUP_COST._GRENADE_MINERAL[level - 1];
                        gas = LocalDB.Instance._LEVELUP_COST._GRENADE_GAS;
                        break;
                    case UpgradeConsumeType.CannonBall:
                        level = LocalDB.Instance._CANNONBALL_LEVEL;
                        effect = string.Format(Lean.Localization.LeanLocalization.GetTranslationText(ldbUpgrade._NAME + "-Effect"), ldbUpgrade._ADDEDVALUE._AV_SP);
                        mineralFlag = LocalDB.Instance._HAS_TANK > 0;
                        mineral = LocalDB.Instance._LEVELUP_COST._CANNONBALL_MINERAL[level - 1];
                        gas = LocalDB.Instance._LEVELUP_COST._CANNONBALL_GAS;
                        break;
                }

                _UPGRADELIST.Populate(UpgradeType.Consume, mineralFlag, i, name, level, effect, mineral, gas);
            }
        }
    }

    public void Release()
    {
        _UPGRADELIST.Clear();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
