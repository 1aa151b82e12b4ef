/*
 * Shows or hides a notification marker on a menu button. At most every half second it checks
 * whether the player can act in one category: mail, store, event, mission, medal, customization or
 * upgrade. Update throttles itself with a timestamp and passes the category chosen in the
 * inspector to CheckBtnStatus, whose boolean result drives the marker. CheckBtnStatus first clears
 * that category's STATUS_ flags on the LocalDB singleton, then sets each sub-flag whose condition
 * holds, so LocalDB acts as shared state that the sub-tab button scripts read. Affordability comes
 * from GameManager, while levels, ownership, costs and catalog arrays come from LocalDB.
 */
using UnityEngine;

public class BtnStatus : MonoBehaviour {

    /// <summary>
    /// Set per button in the inspector; it selects which branch of CheckBtnStatus runs on each
    /// check.
    /// </summary>
    public BtnStatusType _BTN_STATUS_TYPE;
    /// <summary>
    /// The marker's active state mirrors the latest CheckBtnStatus result; it must be assigned,
    /// since Update calls SetActive on it with no null test.
    /// </summary>
    public GameObject _ALARM;

    /// <summary>
    /// Earliest Time.time at which the next check may run; it starts at 0, so the first Update
    /// performs a check because Time.time is never negative.
    /// </summary>
    private float _TIME;
    /// <summary>
    /// Seconds between checks, which keeps the catalog scans in CheckBtnStatus from running on
    /// every frame.
    /// </summary>
    private float _DELAY = 0.5f;

    void Start()
    {

    }

    void Update()
    {
        // This is negative while the next check time is still ahead. Example: a check at Time.time
        // 3.2 sets _TIME to 3.7, so frames at 3.3 or 3.6 return early and the first frame at or
        // after 3.7 checks again.
        float diff = Time.time - _TIME;

        if (diff < 0)
        {
            return;
        }
        // The next slot is counted from this frame, not from the previous slot, so a late frame
        // pushes later checks back instead of causing catch-up checks.
        _TIME = Time.time + _DELAY;

        // The marker is switched on or off on every check, so it also turns off as soon as no
        // condition holds.
        _ALARM.SetActive(CheckBtnStatus(_BTN_STATUS_TYPE));
    }

    /// <summary>
    /// Returns true when at least one sub-condition of the given category holds. Each branch first
    /// writes false to its category's STATUS_ flags on LocalDB, then sets to true the flags whose
    /// condition it finds; chained assignment puts the same true into status_new. Flags of other
    /// categories are left as they were. A type not listed in the switch returns false and touches
    /// no flag.
    /// </summary>
    public bool CheckBtnStatus(BtnStatusType btnStatusType)
    {
        bool status_new = false;

        switch (btnStatusType)
        {
            case BtnStatusType.Mail:
                {
                    LocalDB.Instance.STATUS_MAIL_MAIL = false;
                    // A positive unread count raises the mail flag; zero or a negative count
                    // leaves it false.
                    if (LocalDB.Instance._UNREAD_MAIL_COUNT > 0)
                    {
                        LocalDB.Instance.STATUS_MAIL_MAIL = status_new = true;
                    }
                }
                break;
            case BtnStatusType.Store:
                {
                    // The hero and consumable flags are worked out separately, so either may be
                    // true while the other stays false.
                    LocalDB.Instance.STATUS_STORE_HERO = false;
                    LocalDB.Instance.STATUS_STORE_CONSUME = false;

                    for (int i = 0; i < LocalDB.Instance._STORE_HERO.Length; i++)
                    {
                        LDBStoreHero lDBStoreHero = LocalDB.Instance._STORE_HERO[i];
                        if (lDBStoreHero != null)
                        {
                            int hero_price = lDBStoreHero._PRICE_GAS;
                            bool has_hero = false;

                            // Only the five listed hero types have an ownership lookup; any other
                            // type leaves has_hero false and is treated as not owned.
                            switch (lDBStoreHero._STOREHEROTYPE)
                            {
                                case StoreHeroType.Marine2:
                                    has_hero = LocalDB.Instance._HAS_MARINE2 == 1;
                                    break;
                                case StoreHeroType.Tank:
                                    has_hero = LocalDB.Instance._HAS_TANK == 1;
                                    break;
                                case StoreHeroType.Drone:
                                    has_hero = LocalDB.Instance._HAS_DRONE == 1;
                                    break;
                                case StoreHeroType.Flag1:
                                    has_hero = LocalDB.Instance._HAS_FLAG1 == 1;
                                    break;
                                case StoreHeroType.Flag2:
                                    has_hero = LocalDB.Instance._HAS_FLAG2 == 1;
                                    break;
                            }

                            // The store is flagged when some hero is not yet owned and its gas
                            // price is affordable; break stops at the first such hero because one
                            // is enough to set the flag.
                            if (has_hero == false && GameManager.Instance.PayableForGas(hero_price) == true)
                            {
                                LocalDB.Instance.STATUS_STORE_HERO = status_new = true;
                                break;
                            }
                        }
                    }

                    // This loop runs even when the hero loop already set status_new, so
                    // STATUS_STORE_CONSUME is refreshed on every Store check; any consumable whose
                    // gas price is affordable raises it.
                    for (int i = 0; i < LocalDB.Instance._STORE_CONSUME.Length; i++)
                    {
                        LDBStoreConsume lDBStoreConsume = LocalDB.Instance._STORE_CONSUME[i];
                        if (lDBStoreConsume != null)
                        {
                            int consume_price = lDBStoreConsume._PRICE_GAS;
                            if (GameManager.Instance.PayableForGas(consume_price))
                            {
                                LocalDB.Instance.STATUS_STORE_CONSUME = status_new = true;
                                break;
                            }
                        }
                    }
                }
                break;
            case BtnStatusType.Event:
                {
                    // Only attendance is examined: an _EVENT_ATTEND_RECEIVE of 0 raises its flag,
                    // and the event and coupon flags stay false after every Event check.
                    LocalDB.Instance.STATUS_EVENT_ATTEND = false;
                    LocalDB.Instance.STATUS_EVENT_EVENT = false;
                    LocalDB.Instance.STATUS_EVENT_COUPON = false;

                    if (LocalDB.Instance._EVENT_ATTEND_RECEIVE == 0)
                    {
                        LocalDB.Instance.STATUS_EVENT_ATTEND = status_new = true;
                    }
                }
                break;
            case BtnStatusType.Mission:
                {
                    // Daily missions and achievements are scanned separately, each stopping at its
                    // first ready entry, so both flags can end up true.
                    LocalDB.Instance.STATUS_MISSION_DAILY = false;
                    LocalDB.Instance.STATUS_MISSION_ACHIVE = false;


                    //일일
                    for (int i = 0; i < LocalDB.Instance._MISSION_DAILY.Length; i++)
                    {
                        LDBMission lDBMission = LocalDB.Instance._MISSION_DAILY[i];

                        // Entries whose GetMissionItem returns null are skipped; the mission
                        // entries themselves are used with no null test, so the arrays must not
                        // hold null slots.
                        LDBMissionItem lDBMissionItem = lDBMission.GetMissionItem();
                        if (lDBMissionItem != null)
                        {
                            long current_exp = lDBMission.GetDailyExp();
                            // A mission is ready once its accumulated experience reaches the
                            // item's _MAX_EXP: 100 against a maximum of 100 qualifies, 99 does
                            // not.
                            if (current_exp >= lDBMissionItem._MAX_EXP)
                            {
                                LocalDB.Instance.STATUS_MISSION_DAILY = status_new = true;
                                break;
                            }
                        }
                    }

                    //업적
                    for (int i = 0; i < LocalDB.Instance._MISSION_ACHIVEMENT.Length; i++)
                    {
                        LDBMission lDBMission = LocalDB.Instance._MISSION_ACHIVEMENT[i];

                        LDBMissionItem lDBMissionItem = lDBMission.GetMissionItem();
                        if (lDBMissionItem != null)
                        {
                            // Achievements read GetAchiveExp instead of GetDailyExp but use the
                            // same threshold and early exit.
                            long current_exp = lDBMission.GetAchiveExp();
                            if (current_exp >= lDBMissionItem._MAX_EXP)
                            {
                                LocalDB.Instance.STATUS_MISSION_ACHIVE = status_new = true;
                                break;
                            }
                        }
                    }
                }
                break;
            case BtnStatusType.Medal:
                {
                    // Only STATUS_MEDAL_DRAWING can become true in this branch; the bronze, silver
                    // and gold flags are reset and stay false.
                    LocalDB.Instance.STATUS_MEDAL_DRAWING = false;
                    LocalDB.Instance.STATUS_MEDAL_BRONZE = false;
                    LocalDB.Instance.STATUS_MEDAL_SILVER = false;
                    LocalDB.Instance.STATUS_MEDAL_GOLD = false;

                    int mineralCost = 0;
                    int gasCost = 0;

                    mineralCost = LocalDB.Instance._MEDAL_NORMAL_DRAWING_COST;
                    gasCost = LocalDB.Instance._MEDAL_ADVANCED_DRAWING_COST;

                    // Either currency is enough. The gas test uses the advanced drawing cost and
                    // the mineral test uses the normal drawing cost. Both write the same flag and
                    // neither writes false, so the second test cannot clear what the first one
                    // set.
                    if (GameManager.Instance.PayableForGas(gasCost))
                    {
                        LocalDB.Instance.STATUS_MEDAL_DRAWING = status_new = true;
                    }

                    if (GameManager.Instance.PayableForMineral(mineralCost))
                    {
                        LocalDB.Instance.STATUS_MEDAL_DRAWING = status_new = true;
                    }
                }
                break;
            case BtnStatusType.Custom:
                {
                    // All eleven customization flags are reset, including those of units the
                    // player does not own, so flags of unowned units read false after this check.
                    LocalDB.Instance.STATUS_CUSTOM_TARGET = false;
                    LocalDB.Instance.STATUS_CUSTOM_MARINE = false;
                    LocalDB.Instance.STATUS_CUSTOM_BULLET = false;
                    LocalDB.Instance.STATUS_CUSTOM_WEAPON = false;
                    LocalDB.Instance.STATUS_CUSTOM_MARINE2 = false;
                    LocalDB.Instance.STATUS_CUSTOM_GRENADE = false;
                    LocalDB.Instance.STATUS_CUSTOM_TANK = false;
                    LocalDB.Instance.STATUS_CUSTOM_CANNONBALL = false;
                    LocalDB.Instance.STATUS_CUSTOM_DRONE = false;
                    LocalDB.Instance.STATUS_CUSTOM_FLAG1 = false;
                    LocalDB.Instance.STATUS_CUSTOM_FLAG2 = false;


                    // Scratch values shared by every block below; each block assigns all three
                    // before it reads them.
                    int require_level = 0;
                    int mineral_cost = 0;
                    int gas_cost = 0;

                    //타겟 커스텀
                    int no_custom = LocalDB.Instance._TARGET._NO_CUSTOM + 1;
                    // Each block looks one step past the current customization, at index
                    // _NO_CUSTOM + 1 of its catalog. Once that index reaches the array length, the
                    // last customization is already in use and the flag stays false. With
                    // _NO_CUSTOM 2 and four entries, index 3 is checked; with _NO_CUSTOM 3,
                    // nothing is. The target is gated by the marine level.
                    int have_level = LocalDB.Instance._MARINE_LEVEL;
                    if (no_custom < LocalDB.Instance._TARGETCUSTOMS.Length)
                    {
                        LDBCustomTarget lDBCustom = LocalDB.Instance._TARGETCUSTOMS[no_custom];
                        // Only the target subtracts one from the required level, so a requirement
                        // of 5 is met at level 4; the other blocks compare the requirement as
                        // stored.
                        require_level = lDBCustom._REQUIRE_LEVEL - 1;
                        mineral_cost = lDBCustom._PRICE_MINERAL;
                        gas_cost = lDBCustom._PRICE_GAS;
                        // The level test comes first, so the payment check is skipped when the
                        // level is too low; both prices must be payable together in one call.
                        if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                        {
                            LocalDB.Instance.STATUS_CUSTOM_TARGET = status_new = true;
                        }
                    }


                    //마린 커스텀
                    no_custom = LocalDB.Instance._MARINE._NO_CUSTOM + 1;
                    // The marine's own customization is gated by the same marine level as the
                    // target.
                    have_level = LocalDB.Instance._MARINE_LEVEL;
                    if (no_custom < LocalDB.Instance._MARINECUSTOMS.Length)
                    {
                        LDBCustomMarine lDBCustom = LocalDB.Instance._MARINECUSTOMS[no_custom];
                        require_level = lDBCustom._REQUIRE_LEVEL;
                        mineral_cost = lDBCustom._PRICE_MINERAL;
                        gas_cost = lDBCustom._PRICE_GAS;
                        if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                        {
                            LocalDB.Instance.STATUS_CUSTOM_MARINE = status_new = true;
                        }
                    }


                    //총알 커스텀
                    no_custom = LocalDB.Instance._BULLET._NO_CUSTOM + 1;
                    // Bullet customization is gated by the bullet level, not the marine level.
                    have_level = LocalDB.Instance._BULLET_LEVEL;
                    if (no_custom < LocalDB.Instance._BULLETCUSTOMS.Length)
                    {
                        LDBCustomBullet lDBCustom = LocalDB.Instance._BULLETCUSTOMS[no_custom];
                        require_level = lDBCustom._REQUIRE_LEVEL;
                        mineral_cost = lDBCustom._PRICE_MINERAL;
                        gas_cost = lDBCustom._PRICE_GAS;
                        if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                        {
                            LocalDB.Instance.STATUS_CUSTOM_BULLET = status_new = true;
                        }
                    }


                    //무기 커스텀
                    no_custom = LocalDB.Instance._MARINE._NO_WEAPON + 1;
                    // Weapons follow their own index, _NO_WEAPON on the marine record, against a
                    // separate catalog, and are gated by the marine level.
                    have_level = LocalDB.Instance._MARINE_LEVEL;
                    if (no_custom < LocalDB.Instance._WEAPONCUSTOMS.Length)
                    {
                        LDBCustomWeapon lDBCustom = LocalDB.Instance._WEAPONCUSTOMS[no_custom];
                        require_level = lDBCustom._REQUIRE_LEVEL;
                        mineral_cost = lDBCustom._PRICE_MINERAL;
                        gas_cost = lDBCustom._PRICE_GAS;
                        if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                        {
                            LocalDB.Instance.STATUS_CUSTOM_WEAPON = status_new = true;
                        }
                    }

                    // Ownership gates here test == 1, so 0 or any other value skips both the
                    // unit's block and that of its paired item. The Upgrade branch tests > 0
                    // instead, so a value of 2 counts as owned there but not here.
                    if (LocalDB.Instance._HAS_MARINE2 == 1)
                    {
                        //마린2 커스텀
                        no_custom = LocalDB.Instance._MARINE2._NO_CUSTOM + 1;
                        have_level = LocalDB.Instance._MARINE2_LEVEL;
                        if (no_custom < LocalDB.Instance._MARINE2CUSTOMS.Length)
                        {
                            LDBCustomMarine2 lDBCustom = LocalDB.Instance._MARINE2CUSTOMS[no_custom];
                            require_level = lDBCustom._REQUIRE_LEVEL;
                            mineral_cost = lDBCustom._PRICE_MINERAL;
                            gas_cost = lDBCustom._PRICE_GAS;
                            if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                            {
                                LocalDB.Instance.STATUS_CUSTOM_MARINE2 = status_new = true;
                            }
                        }

                        //수류탄 커스텀
                        no_custom = LocalDB.Instance._GRENADE._NO_CUSTOM + 1;
                        have_level = LocalDB.Instance._GRENADE_LEVEL;
                        if (no_custom < LocalDB.Instance._GRENADECUSTOMS.Length)
                        {
                            LDBCustomGrenade lDBCustom = LocalDB.Instance._GRENADECUSTOMS[no_custom];
                            require_level = lDBCustom._REQUIRE_LEVEL;
                            mineral_cost = lDBCustom._PRICE_MINERAL;
                            gas_cost = lDBCustom._PRICE_GAS;
                            if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                            {
                                LocalDB.Instance.STATUS_CUSTOM_GRENADE = status_new = true;
                            }
                        }

                    }

                    // Tank and cannonball customizations share the tank ownership gate, each with
                    // its own level and catalog.
                    if (LocalDB.Instance._HAS_TANK == 1)
                    {
                        //탱크 커스텀
                        no_custom = LocalDB.Instance._TANK._NO_CUSTOM + 1;
                        have_level = LocalDB.Instance._TANK_LEVEL;
                        if (no_custom < LocalDB.Instance._TANKCUSTOMS.Length)
                        {
                            LDBCustomTank lDBCustom = LocalDB.Instance._TANKCUSTOMS[no_custom];
                            require_level = lDBCustom._REQUIRE_LEVEL;
                            mineral_cost = lDBCustom._PRICE_MINERAL;
                            gas_cost = lDBCustom._PRICE_GAS;
                            if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                            {
                                LocalDB.Instance.STATUS_CUSTOM_TANK = status_new = true;
                            }
                        }

                        //포탄 커스텀
                        no_custom = LocalDB.Instance._CANNONBALL._NO_CUSTOM + 1;
                        have_level = LocalDB.Instance._CANNONBALL_LEVEL;
                        if (no_custom < LocalDB.Instance._CANNONBALLCUSTOMS.Length)
                        {
                            LDBCustomCannonBall lDBCustom = LocalDB.Instance._CANNONBALLCUSTOMS[no_custom];
                            require_level = lDBCustom._REQUIRE_LEVEL;
                            mineral_cost = lDBCustom._PRICE_MINERAL;
                            gas_cost = lDBCustom._PRICE_GAS;
                            if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                            {
                                LocalDB.Instance.STATUS_CUSTOM_CANNONBALL = status_new = true;
                            }
                        }

                    }

                    if (LocalDB.Instance._HAS_DRONE == 1)
                    {
                        //드론 커스텀
                        no_custom = LocalDB.Instance._DRONE._NO_CUSTOM + 1;
                        have_level = LocalDB.Instance._DRONE_LEVEL;
                        if (no_custom < LocalDB.Instance._DRONECUSTOMS.Length)
                        {
                            LDBCustomDrone lDBCustom = LocalDB.Instance._DRONECUSTOMS[no_custom];
                            require_level = lDBCustom._REQUIRE_LEVEL;
                            mineral_cost = lDBCustom._PRICE_MINERAL;
                            gas_cost = lDBCustom._PRICE_GAS;
                            if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                            {
                                LocalDB.Instance.STATUS_CUSTOM_DRONE = status_new = true;
                            }
                        }

                    }

                    // Both flag units use LDBCustomFlag entries but read separate catalogs,
                    // records, levels and ownership values.
                    if (LocalDB.Instance._HAS_FLAG1 == 1)
                    {
                        //깃발1 커스텀
                        no_custom = LocalDB.Instance._FLAG1._NO_CUSTOM + 1;
                        have_level = LocalDB.Instance._FLAG1_LEVEL;
                        if (no_custom < LocalDB.Instance._FLAG1CUSTOMS.Length)
                        {
                            LDBCustomFlag lDBCustom = LocalDB.Instance._FLAG1CUSTOMS[no_custom];
                            require_level = lDBCustom._REQUIRE_LEVEL;
                            mineral_cost = lDBCustom._PRICE_MINERAL;
                            gas_cost = lDBCustom._PRICE_GAS;
                            if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                            {
                                LocalDB.Instance.STATUS_CUSTOM_FLAG1 = status_new = true;
                            }
                        }

                    }

                    if (LocalDB.Instance._HAS_FLAG2 == 1)
                    {
                        //깃발2 커스텀
                        no_custom = LocalDB.Instance._FLAG2._NO_CUSTOM + 1;
                        have_level = LocalDB.Instance._FLAG2_LEVEL;
                        if (no_custom < LocalDB.Instance._FLAG2CUSTOMS.Length)
                        {
                            LDBCustomFlag lDBCustom = LocalDB.Instance._FLAG2CUSTOMS[no_custom];
                            require_level = lDBCustom._REQUIRE_LEVEL;
                            mineral_cost = lDBCustom._PRICE_MINERAL;
                            gas_cost = lDBCustom._PRICE_GAS;
                            if ((require_level <= have_level) && GameManager.Instance.PayableForGasAndMineral(mineral_cost, gas_cost))
                            {
                                LocalDB.Instance.STATUS_CUSTOM_FLAG2 = status_new = true;
                            }
                        }

                    }
                }
                break;
            case BtnStatusType.Upgrade:
                {
                    // Four separate scans follow; each stops at its first qualifying entry, and
                    // later scans still run after an earlier one succeeds.
                    LocalDB.Instance.STATUS_UPGRADE_HERO = false;
                    LocalDB.Instance.STATUS_UPGRADE_CONSUME = false;
                    LocalDB.Instance.STATUS_UPGRADE_TARGET = false;
                    LocalDB.Instance.STATUS_UPGRADE_SKILL = false;

                    for (int i = 0; i < LocalDB.Instance._UPGRADE_HERO.Length; i++)
                    {
                        int level = 0;
                        int mineral_price = 0;
                        int gas_price = 0;
                        bool has_hero = false;


                        LDBUpgradeHero lDBUpgradeHero = LocalDB.Instance._UPGRADE_HERO[i];
                        if (lDBUpgradeHero != null)
                        {
                            switch (lDBUpgradeHero._UPGRADE_HERO_TYPE)
                            {
                                case UpgradeHeroType.Marine:
                                    level = LocalDB.Instance._MARINE_LEVEL;
                                    has_hero = true;
                                    // The cost tables are indexed at level - 1, so level 3 reads
                                    // entry 2. The lookup happens before the ownership test, so
                                    // each listed hero's level must be at least 1 and within its
                                    // tables even when the hero is not owned, or the index throws.
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._MARINE_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._MARINE_GAS[level - 1];
                                    break;
                                case UpgradeHeroType.Marine2:
                                    level = LocalDB.Instance._MARINE2_LEVEL;
                                    has_hero = LocalDB.Instance._HAS_MARINE2 > 0;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._MARINE2_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._MARINE2_GAS[level - 1];
                                    break;
                                case UpgradeHeroType.Tank:
                                    level = LocalDB.Instance._TANK_LEVEL;
                                    has_hero = LocalDB.Instance._HAS_TANK > 0;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._TANK_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._TANK_GAS[level - 1];
                                    break;
                                case UpgradeHeroType.Drone:
                                    level = LocalDB.Instance._DRONE_LEVEL;
                                    has_hero = LocalDB.Instance._HAS_DRONE > 0;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._DRONE_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._DRONE_GAS[level - 1];
                                    break;
                                case UpgradeHeroType.Flag1:
                                    level = LocalDB.Instance._FLAG1_LEVEL;
                                    has_hero = LocalDB.Instance._HAS_FLAG1 > 0;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._FLAG1_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._FLAG1_GAS[level - 1];
                                    break;
                                case UpgradeHeroType.Flag2:
                                    level = LocalDB.Instance._FLAG2_LEVEL;
                                    has_hero = LocalDB.Instance._HAS_FLAG2 > 0;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._FLAG2_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._FLAG2_GAS[level - 1];
                                    break;
                            }

                            // A hero qualifies only when it is owned, below MAX_LEVEL and both
                            // prices are affordable. Types missing from the switch keep has_hero
                            // false and level 0, so they never qualify. Note that the marine is
                            // counted as owned with no lookup.
                            if ((has_hero == true) && level < LocalDB.Instance.MAX_LEVEL && GameManager.Instance.PayableForGasAndMineral(mineral_price, gas_price) == true)
                            {
                                LocalDB.Instance.STATUS_UPGRADE_HERO = status_new = true;
                                break;
                            }
                        }
                    }


                    for (int i = 0; i < LocalDB.Instance._UPGRADE_CONSUME.Length; i++)
                    {
                        int level = 0;
                        int mineral_price = 0;
                        int gas_price = 0;
                        bool has_hero = false;


                        LDBUpgradeConsume lDBUpgradeConsume = LocalDB.Instance._UPGRADE_CONSUME[i];
                        if (lDBUpgradeConsume != null)
                        {
                            switch (lDBUpgradeConsume._UPGRADE_CONSUME_TYPE)
                            {
                                case UpgradeConsumeType.Bullet:
                                    // Each consumable is tied to the unit that uses it. Its
                                    // mineral price comes from a per-level table, but its gas
                                    // price is one value for every level.
                                    has_hero = LocalDB.Instance._HAS_MARINE > 0;
                                    level = LocalDB.Instance._BULLET_LEVEL;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._BULLET_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._BULLET_GAS;
                                    break;
                                case UpgradeConsumeType.Grenede:
                                    has_hero = LocalDB.Instance._HAS_MARINE2 > 0;
                                    level = LocalDB.Instance._GRENADE_LEVEL;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._GRENADE_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._GRENADE_GAS;
                                    break;
                                case UpgradeConsumeType.CannonBall:
                                    has_hero = LocalDB.Instance._HAS_TANK > 0;
                                    level = LocalDB.Instance._CANNONBALL_LEVEL;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._CANNONBALL_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._CANNONBALL_GAS;
                                    break;
                            }

                            if ((has_hero == true) && level < LocalDB.Instance.MAX_LEVEL && GameManager.Instance.PayableForGasAndMineral(mineral_price, gas_price) == true)
                            {
                                LocalDB.Instance.STATUS_UPGRADE_CONSUME = status_new = true;
                                break;
                            }
                        }
                    }

                    for (int i = 0; i < LocalDB.Instance._UPGRADE_SKILL.Length; i++)
                    {
                        int level = 0;
                        int mineral_price = 0;
                        int gas_price = 0;
                        bool has_hero = false;


                        LDBUpgradeSkill lDBUpgradeSkill = LocalDB.Instance._UPGRADE_SKILL[i];
                        if (lDBUpgradeSkill != null)
                        {
                            switch (lDBUpgradeSkill._UPGRADE_SKILL_TYPE)
                            {
                                case SkillType.SteamPack:
                                    {
                                        // _SKILLS is indexed by the skill type's integer value, so
                                        // its order must match the SkillType enumeration; every
                                        // listed skill counts as owned.
                                        LDBSkill lDBSkill = LocalDB.Instance._SKILLS[(int)lDBUpgradeSkill._UPGRADE_SKILL_TYPE];
                                        level = lDBSkill._LEVEL;

                                        has_hero = true;
                                        mineral_price = LocalDB.Instance._LEVELUP_COST._SKILL_STEAMPACK_MINERAL[level - 1];
                                        gas_price = LocalDB.Instance._LEVELUP_COST._SKILL_STEAMPACK_GAS[level - 1];
                                    }
                                    break;
                                case SkillType.DropShip:
                                    {
                                        LDBSkill lDBSkill = LocalDB.Instance._SKILLS[(int)lDBUpgradeSkill._UPGRADE_SKILL_TYPE];
                                        level = lDBSkill._LEVEL;

                                        has_hero = true;
                                        mineral_price = LocalDB.Instance._LEVELUP_COST._SKILL_DROPSHIP_MINERAL[level - 1];
                                        gas_price = LocalDB.Instance._LEVELUP_COST._SKILL_DROPSHIP_GAS[level - 1];
                                    }
                                    break;
                                case SkillType.ThreeShot:
                                    {
                                        LDBSkill lDBSkill = LocalDB.Instance._SKILLS[(int)lDBUpgradeSkill._UPGRADE_SKILL_TYPE];
                                        level = lDBSkill._LEVEL;

                                        has_hero = true;
                                        mineral_price = LocalDB.Instance._LEVELUP_COST._SKILL_THREESHOT_MINERAL[level - 1];
                                        gas_price = LocalDB.Instance._LEVELUP_COST._SKILL_THREESHOT_GAS[level - 1];
                                    }
                                    break;
                                case SkillType.Infection:
                                    {
                                        LDBSkill lDBSkill = LocalDB.Instance._SKILLS[(int)lDBUpgradeSkill._UPGRADE_SKILL_TYPE];
                                        level = lDBSkill._LEVEL;

                                        has_hero = true;
                                        mineral_price = LocalDB.Instance._LEVELUP_COST._SKILL_INFECTION_MINERAL[level - 1];
                                        gas_price = LocalDB.Instance._LEVELUP_COST._SKILL_INFECTION_GAS[level - 1];
                                    }
                                    break;
                                case SkillType.Drilling:
                                    {
                                        LDBSkill lDBSkill = LocalDB.Instance._SKILLS[(int)lDBUpgradeSkill._UPGRADE_SKILL_TYPE];
                                        level = lDBSkill._LEVEL;

                                        has_hero = true;
                                        mineral_price = LocalDB.Instance._LEVELUP_COST._SKILL_DRILLING_MINERAL[level - 1];
                                        gas_price = LocalDB.Instance._LEVELUP_COST._SKILL_DRILLING_GAS[level - 1];
                                    }
                                    break;
                            }

                            // Skills are capped by MAX_SKILL_LEVEL instead of MAX_LEVEL.
                            if ((has_hero == true) && level < LocalDB.Instance.MAX_SKILL_LEVEL && GameManager.Instance.PayableForGasAndMineral(mineral_price, gas_price) == true)
                            {
                                LocalDB.Instance.STATUS_UPGRADE_SKILL = status_new = true;
                                break;
                            }
                        }
                    }

                    for (int i = 0; i < LocalDB.Instance._UPGRADE_TARGET.Length; i++)
                    {
                        int level = 0;
                        int mineral_price = 0;
                        int gas_price = 0;
                        bool has_hero = false;

                        LDBUpgradeTarget lDBUpgradeTarget = LocalDB.Instance._UPGRADE_TARGET[i];
                        if (lDBUpgradeTarget != null)
                        {
                            switch (lDBUpgradeTarget._UPGRADE_TARGET_TYPE)
                            {
                                case UpgradeTargetType.Hp:
                                    level = LocalDB.Instance._TARGET._HP_LEVEL;
                                    has_hero = true;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._TARGET_HP_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._TARGET_HP_GAS;
                                    break;
                                case UpgradeTargetType.Mineral:
                                    level = LocalDB.Instance._TARGET._MINERAL_LEVEL;
                                    has_hero = true;
                                    mineral_price = LocalDB.Instance._LEVELUP_COST._TARGET_MINERAL_MINERAL[level - 1];
                                    gas_price = LocalDB.Instance._LEVELUP_COST._TARGET_MINERAL_GAS;
                                    break;
                            }
                        }

                        // This test sits outside the null check, but a null entry leaves has_hero
                        // false, so it is skipped all the same.
                        if ((has_hero == true) && level < LocalDB.Instance.MAX_LEVEL && GameManager.Instance.PayableForGasAndMineral(mineral_price, gas_price) == true)
                        {
                            LDBCustomTarget lDBTarget = LocalDB.Instance._TARGETCUSTOMS[LocalDB.Instance._TARGET._NO_CUSTOM];
                            // A target upgrade also needs the level not to exceed the
                            // _REQUIRE_LEVEL of the target customization currently in use (index
                            // _NO_CUSTOM, not + 1). With a requirement of 10, level 10 qualifies
                            // and level 11 does not.
                            if (level <= lDBTarget._REQUIRE_LEVEL)
                            {
                                LocalDB.Instance.STATUS_UPGRADE_TARGET = status_new = true;
                                break;
                            }
                        }

                    }
                }
                break;
            // Any other type touches no flag and returns false.
            default:
                break;
        }


        // True when any flag was raised in the branch that ran; Update uses it to set the marker.
        return status_new;
    }



}
