/*
 * Drives one row of an upgrade list. It shows an upgrade's name, level, effect and costs, and dims
 * its button when the upgrade can't be bought. On a tap it pays, sends the matching request to the
 * game API and advances the level held in LocalDB. Initialize must run before Update and Upgrade,
 * which read the fields it sets. Update rechecks affordability at most every half second and
 * stores the answer in _possible, which Upgrade uses as its gate besides ownership. Each Do*
 * method branches on the LocalDB entry's subtype, bumps the shared level, loads the next costs
 * from LocalDB's level-up tables, applies the gain and calls Refresh.
 */
using _network;
using DoozyUI;
using Lean.Localization;
using mygame;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeItem : MonoBehaviour
{
    public Text _TXT_NAME;
    public Text _TXT_LEVEL;
    public Text _TXT_EFFECT;
    public Text _TXT_MINERAL_COST;
    public Text _TXT_GAS_COST;
    public Image _BTN_BG;
    /// <summary>
    /// Chooses which Do* method Upgrade calls, and whether MAX_SKILL_LEVEL (Skill) or MAX_LEVEL
    /// (every other type) caps the level.
    /// </summary>
    UpgradeType _type;
    /// <summary>
    /// Key into the matching LocalDB upgrade table and, for skills, into _SKILLS; it is also sent
    /// as request.index.
    /// </summary>
    int _index;
    /// <summary>
    /// Displayed level. After an upgrade it is copied back from LocalDB rather than raised here,
    /// and the request carries its value from before the increment.
    /// </summary>
    int _level;
    /// <summary>
    /// Price of the next level: Update checks it, the Do* methods pay it and send it. At max level
    /// it is no longer updated, so it keeps the price just paid.
    /// </summary>
    int _mineral_cost;
    int _gas_cost;
    /// <summary>
    /// When false, Update leaves the tint and _possible untouched and Upgrade returns at once.
    /// </summary>
    bool _have;
    /// <summary>
    /// Seconds between affordability checks in Update.
    /// </summary>
    float _DELAY = 0.5f;
    /// <summary>
    /// Earliest Time.time for the next check; starting at 0 lets the first Update check at once.
    /// </summary>
    float _TIME;
    /// <summary>
    /// Written only by Update and read only by Upgrade, so a tap acts on the latest check, which
    /// can be up to _DELAY seconds old.
    /// </summary>
    bool _possible;
    /// <summary>
    /// Set to true in Initialize or when an upgrade reaches the cap, and never cleared in this
    /// class; once set, Update forces _possible false on every frame.
    /// </summary>
    bool _maxlevel;

    /// <summary>
    /// Stores the values and fills the texts. No affordability check runs here; the first Update
    /// after this does it for owned rows.
    /// </summary>
    public void Initialize(UpgradeType type, bool have, int index, string name, int level, string effect, int mineral_cost, int gas_cost)
    {
        _have = have;
        _type = type;
        _index = index;
        _level = level;
        _mineral_cost = mineral_cost;
        _gas_cost = gas_cost;
        _TXT_NAME.text = name;
        _TXT_LEVEL.text = string.Format("Lv {0}", _level);
        _TXT_EFFECT.text = effect;
        _TXT_MINERAL_COST.text = string.Format("{0}", _mineral_cost);
        _TXT_GAS_COST.text = string.Format("{0}", _gas_cost);
        
        // Skills have their own cap; every other type is compared against MAX_LEVEL.
        if(_type != UpgradeType.Skill)
        {
            if(_level >=LocalDB.Instance.MAX_LEVEL)
            {
                _maxlevel = true;
            }
        }
        else
        {
            if(_level>=LocalDB.Instance.MAX_SKILL_LEVEL)
            {
                _maxlevel = true;
            }
        }

        // Reaching or passing the cap, for example level 12 against a cap of 10, shows MAX; the
        // level value itself is not clamped here.
        if(_maxlevel)
        {
            _TXT_LEVEL.text = string.Format("MAX");
        }
    }

    /// <summary>
    /// Each Do* branch calls this after LocalDB and the cost fields change, so the texts match the
    /// new state. When _maxlevel is set, MAX overwrites the level text, and the cost texts still
    /// show the price just paid.
    /// </summary>
    void Refresh()
    {
        _TXT_LEVEL.text = string.Format("Lv {0}", _level);
        _TXT_MINERAL_COST.text = string.Format("{0}", _mineral_cost);
        _TXT_GAS_COST.text = string.Format("{0}", _gas_cost);
        if(_maxlevel)
        {
            _TXT_LEVEL.text = string.Format("MAX");
        }
    }

    void Awake()
    {
        
    }

    void Start()
    {
    }

    /// <summary>
    /// Sets only the alpha of the button background's existing color: 0.5 when the upgrade can't be
    /// bought and 0 when it can. It also records the answer in _possible.
    /// </summary>
    void Update()
    {
        Color bgColor = _BTN_BG.color;

        // Maxed rows are dimmed on every frame, before the ownership and timer checks, so they
        // stay dim even when not owned.
        if(_maxlevel)
        {
            _possible = false;
            bgColor.a = 0.5f;
            _BTN_BG.color = bgColor;
            return;
        }

        // Unowned rows keep whatever tint and _possible they already have, which for a new row is
        // false.
        if (!_have)
        {
            return;
        }

        // Throttle: interval stays negative until Time.time reaches _TIME, and each check moves
        // _TIME to now plus _DELAY. A check at 3.2 s therefore leaves the next one for 3.7 s or
        // later.
        float interval = Time.time - _TIME;
        if (interval < 0) return;
        _TIME = Time.time + _DELAY;

        // UpgradeCustom
        if(_type == UpgradeType.Target)
        {
            // Target upgrades are limited by the target's current custom, found by
            // _TARGET._NO_CUSTOM in _TARGETCUSTOMS. A level above its _REQUIRE_LEVEL blocks the
            // upgrade whatever resources are held: with _REQUIRE_LEVEL 5, level 5 can still
            // upgrade but level 6 cannot.
            LDBCustomTarget targetCustom = LocalDB.Instance._TARGETCUSTOMS[LocalDB.Instance._TARGET._NO_CUSTOM];
            if (_level > targetCustom._REQUIRE_LEVEL)
            {
                _possible = false;
                bgColor.a = 0.5f;
                _BTN_BG.color = bgColor;
                return;
            }
        }

        // Only compares the price with the current gas and mineral; the payment itself happens
        // later, in the Do* method.
        if(GameManager.Instance.PayableForGasAndMineral(_mineral_cost, _gas_cost))
        {
            _possible = true;
            bgColor.a = 0.0f;
        }
        else
        {
            _possible = false;
            bgColor.a = 0.5f;
        }
        _BTN_BG.color = bgColor;
    }

    /// <summary>
    /// Handler for the row's button. It acts only for owned rows whose last Update check set
    /// _possible, and then passes _index to the Do* method for _type; a type outside these four
    /// cases does nothing.
    /// </summary>
    public void Upgrade()
    {
        if (!_have)
        {
            return;
        }

        if(_possible)
        {
            switch (_type)
            {
                case UpgradeType.Hero:
                    DoUpgradeHero(_index);
                    break;
                case UpgradeType.Consume:
                    DoUpgradeConsume(_index);
                    break;
                case UpgradeType.Target:
                    DoUpgradeTarget(_index);
                    break;
                case UpgradeType.Skill:
                    DoUpgradeSkill(_index);
                    break;
            }
        }
    }

    /// <summary>
    /// Five skill kinds run the same steps: pay, send UPGRADESKILL, raise _SKILLS[index]._LEVEL,
    /// load the next costs, call LevelUp and raise a refresh event. They differ only in the
    /// skill_type sent (0 to 4), the cost tables and the event name.
    /// </summary>
    private void DoUpgradeSkill(int index)
    {
        LDBUpgradeSkill upgradeSkill = LocalDB.Instance._UPGRADE_SKILL[index];
        // A null _UPGRADE_SKILL entry, or a skill type outside the five cases, means the tap does
        // nothing.
        if(upgradeSkill != null)
        {
            switch (upgradeSkill._UPGRADE_SKILL_TYPE)
            {
                case SkillType.SteamPack:
                    // Everything below runs only when PayForGasAndMineral returns true; otherwise
                    // nothing is sent and no level changes.
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADESKILL request = new UPGRADESKILL();
                        request.index = index;
                        // The request carries the level before the increment below, so going from
                        // 3 to 4 sends level 3.
                        request.level = _level;
                        request.skill_type = 0;
                        request.acq_value = upgradeSkill._ACQ_VALUE;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        // This method does not check the request's result; LocalDB is updated
                        // straight after it.
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        // The shared LocalDB level is the one raised, and _level is read back from
                        // it so the row and LocalDB agree.
                        LocalDB.Instance._SKILLS[index]._LEVEL++;
                        _level = LocalDB.Instance._SKILLS[index]._LEVEL;
                        // At or above MAX_SKILL_LEVEL the level is clamped and no next cost is
                        // read, so the cost tables are never indexed at the cap.
                        if (_level >= LocalDB.Instance.MAX_SKILL_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_SKILL_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            // Cost tables are indexed by level minus one: after reaching level 4,
                            // the next price is element 3 of each table.
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._SKILL_STEAMPACK_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._SKILL_STEAMPACK_GAS[_level-1];
                        }
                        // LevelUp runs after the costs are updated and receives the new LocalDB
                        // level and the per-step _ACQ_VALUE.
                        LocalDB.Instance._SKILLS[index].LevelUp(LocalDB.Instance._SKILLS[index]._LEVEL, upgradeSkill._ACQ_VALUE);

                        // The number in the event name matches skill_type, here 0, so listeners
                        // for that one skill can redraw.
                        UIManager.SendGameEvent("Skill_0_Refresh");
                        Refresh();
                    }
                    break;
                // Same steps as SteamPack with skill_type 1, the DropShip cost tables and event
                // Skill_1_Refresh.
                case SkillType.DropShip:
                    if(GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADESKILL request = new UPGRADESKILL();
                        request.index = index;
                        request.level = _level;
                        request.skill_type = 1;
                        request.acq_value = upgradeSkill._ACQ_VALUE;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._SKILLS[index]._LEVEL++;
                        _level = LocalDB.Instance._SKILLS[index]._LEVEL;
                        if (_level >= LocalDB.Instance.MAX_SKILL_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_SKILL_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._SKILL_DROPSHIP_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._SKILL_DROPSHIP_GAS[_level-1];
                        }
                        LocalDB.Instance._SKILLS[index].LevelUp(LocalDB.Instance._SKILLS[index]._LEVEL, upgradeSkill._ACQ_VALUE);

                        UIManager.SendGameEvent("Skill_1_Refresh");
                        Refresh();
                    }
                    break;
                // Same steps with skill_type 2, the ThreeShot cost tables and event
                // Skill_2_Refresh.
                case SkillType.ThreeShot:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADESKILL request = new UPGRADESKILL();
                        request.index = index;
                        request.level = _level;
                        request.skill_type = 2;
                        request.acq_value = upgradeSkill._ACQ_VALUE;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._SKILLS[index]._LEVEL++;
                        _level = LocalDB.Instance._SKILLS[index]._LEVEL;
                        if (_level >= LocalDB.Instance.MAX_SKILL_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_SKILL_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._SKILL_THREESHOT_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._SKILL_THREESHOT_GAS[_level-1];
                        }
                        LocalDB.Instance._SKILLS[index].LevelUp(LocalDB.Instance._SKILLS[index]._LEVEL, upgradeSkill._ACQ_VALUE);

                        UIManager.SendGameEvent("Skill_2_Refresh");
                        Refresh();
                    }
                    break;
                // Same steps with skill_type 3, the Infection cost tables and event
                // Skill_3_Refresh.
                case SkillType.Infection:
                    if(GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADESKILL request = new UPGRADESKILL();
                        request.index = index;
                        request.level = _level;
                        request.skill_type = 3;
                        request.acq_value = upgradeSkill._ACQ_VALUE;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._SKILLS[index]._LEVEL++;
                        _level = LocalDB.Instance._SKILLS[index]._LEVEL;
                        if (_level >= LocalDB.Instance.MAX_SKILL_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_SKILL_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._SKILL_INFECTION_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._SKILL_INFECTION_GAS[_level-1];
                        }
                        LocalDB.Instance._SKILLS[index].LevelUp(LocalDB.Instance._SKILLS[index]._LEVEL, upgradeSkill._ACQ_VALUE);

                        UIManager.SendGameEvent("Skill_3_Refresh");
                        Refresh();
                    }
                    break;
                // Same steps with skill_type 4, the Drilling cost tables and event
                // Skill_4_Refresh.
                case SkillType.Drilling:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADESKILL request = new UPGRADESKILL();
                        request.index = index;
                        request.level = _level;
                        request.skill_type = 4;
                        request.acq_value = upgradeSkill._ACQ_VALUE;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._SKILLS[index]._LEVEL++;
                        _level = LocalDB.Instance._SKILLS[index]._LEVEL;
                        if (_level >= LocalDB.Instance.MAX_SKILL_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_SKILL_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._SKILL_DRILLING_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._SKILL_DRILLING_GAS[_level-1];
                        }
                        LocalDB.Instance._SKILLS[index].LevelUp(LocalDB.Instance._SKILLS[index]._LEVEL, upgradeSkill._ACQ_VALUE);

                        UIManager.SendGameEvent("Skill_4_Refresh");
                        Refresh();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Two target stats, HP and mineral, follow the pay, send, raise and recost steps. Gas costs
    /// one flat value at every level, and only the mineral price comes from a per-level table. The
    /// gain is added to the target's effect with no ComputeStat call.
    /// </summary>
    private void DoUpgradeTarget(int index)
    {
        LDBUpgradeTarget upgradeTarget = LocalDB.Instance._UPGRADE_TARGET[index];
        // A null _UPGRADE_TARGET entry, or a type other than Hp and Mineral, does nothing.
        if (upgradeTarget != null)
        {
            switch (upgradeTarget._UPGRADE_TARGET_TYPE)
            {
                case UpgradeTargetType.Hp:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADETARGETHP request = new UPGRADETARGETHP();
                        request.index = index;
                        // The level sent is the one before the increment.
                        request.level = _level;
                        request.acq_value = upgradeTarget._ACQ_VALUE;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._TARGET._HP_LEVEL++;
                        _level = LocalDB.Instance._TARGET._HP_LEVEL;
                        // Targets are capped by MAX_LEVEL; at the cap no next cost is read.
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._TARGET_HP_MINERAL[_level - 1];
                            // Gas for the next HP level is a single value rather than a per-level
                            // table.
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._TARGET_HP_GAS;
                        }
                        // Gains add up: with _ACQ_VALUE 5, three upgrades raise _HP_EFFECT by 15.
                        LocalDB.Instance._TARGET._HP_EFFECT += upgradeTarget._ACQ_VALUE;
                        Refresh();
                    }
                    break;
                // Same steps as Hp, applied to _MINERAL_LEVEL and _MINERAL_EFFECT with the
                // mineral-target cost values.
                case UpgradeTargetType.Mineral:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADETARGETMINERAL request = new UPGRADETARGETMINERAL();
                        request.index = index;
                        request.level = _level;
                        request.acq_value = upgradeTarget._ACQ_VALUE;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._TARGET._MINERAL_LEVEL++;
                        _level = LocalDB.Instance._TARGET._MINERAL_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._TARGET_MINERAL_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._TARGET_MINERAL_GAS;
                        }
                        LocalDB.Instance._TARGET._MINERAL_EFFECT += upgradeTarget._ACQ_VALUE;
                        Refresh();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Ammunition upgrades: each branch adds _ADDEDVALUE._AV_SP to the stored ammo stat, then has
    /// one GameManager unit recompute. The bullet recomputes _MARINE, the grenade _MARINE2 and the
    /// cannonball _TANK. As with targets, gas is one flat value and only the mineral price is per
    /// level.
    /// </summary>
    private void DoUpgradeConsume(int index)
    {
        LDBUpgradeConsume upgradeConsume = LocalDB.Instance._UPGRADE_CONSUME[index];
        // A null _UPGRADE_CONSUME entry, or a type outside the three cases, does nothing.
        if (upgradeConsume != null)
        {
            switch (upgradeConsume._UPGRADE_CONSUME_TYPE)
            {
                case UpgradeConsumeType.Bullet:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADEBULLET request = new UPGRADEBULLET();
                        request.index = index;
                        // The level sent is the one before the increment.
                        request.level = _level;
                        request.av_sp = upgradeConsume._ADDEDVALUE._AV_SP;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._BULLET_LEVEL++;
                        _level = LocalDB.Instance._BULLET_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._BULLET_MINERAL[_level - 1];
                            // Gas for the next bullet level is one flat value.
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._BULLET_GAS;
                        }
                        // The stored stat grows by the same _AV_SP that was sent; with _AV_SP 2,
                        // five upgrades add 10 before _MARINE recomputes.
                        LocalDB.Instance._BULLET._AV_SP += upgradeConsume._ADDEDVALUE._AV_SP;
                        GameManager.Instance._MARINE.ComputeStat();
                        Refresh();
                    }
                    break;
                // Same steps for the Grenede type, on _GRENADE_LEVEL and _GRENADE, recomputing
                // _MARINE2.
                case UpgradeConsumeType.Grenede:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADEGRENADE request = new UPGRADEGRENADE();
                        request.index = index;
                        request.level = _level;
                        request.av_sp = upgradeConsume._ADDEDVALUE._AV_SP;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._GRENADE_LEVEL++;
                        _level = LocalDB.Instance._GRENADE_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._GRENADE_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._GRENADE_GAS;
                        }
                        LocalDB.Instance._GRENADE._AV_SP += upgradeConsume._ADDEDVALUE._AV_SP;
                        GameManager.Instance._MARINE2.ComputeStat();
                        Refresh();
                    }
                    break;
                // Same steps for the cannonball, on _CANNONBALL_LEVEL and _CANNONBALL, recomputing
                // _TANK.
                case UpgradeConsumeType.CannonBall:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADECANNONBALL request = new UPGRADECANNONBALL();
                        request.index = index;
                        request.level = _level;
                        request.av_sp = upgradeConsume._ADDEDVALUE._AV_SP;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._CANNONBALL_LEVEL++;
                        _level = LocalDB.Instance._CANNONBALL_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._CANNONBALL_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._CANNONBALL_GAS;
                        }
                        LocalDB.Instance._CANNONBALL._AV_SP += upgradeConsume._ADDEDVALUE._AV_SP;
                        GameManager.Instance._TANK.ComputeStat();
                        Refresh();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Six hero kinds, each taking both mineral and gas from per-level tables. Marine sends and
    /// applies four flat gains (HP, DP, SP, CD), while Marine2 and Tank gain only SP. Drone and the
    /// two flags instead add percentages from _ADDEDPERCENT, then recompute both themselves and
    /// _MARINE.
    /// </summary>
    private void DoUpgradeHero(int index)
    {
        LDBUpgradeHero upgradeHero = LocalDB.Instance._UPGRADE_HERO[index];
        // A null _UPGRADE_HERO entry, or a hero type outside the six cases, does nothing.
        if(upgradeHero != null)
        {
            switch(upgradeHero._UPGRADE_HERO_TYPE)
            {
                case UpgradeHeroType.Marine:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADEMARINE request = new UPGRADEMARINE();
                        request.index = index;
                        // The level sent is the one before the increment.
                        request.level = _level;
                        request.av_hp = upgradeHero._ADDEDVALUE._AV_HP;
                        request.av_dp = upgradeHero._ADDEDVALUE._AV_DP;
                        request.av_sp = upgradeHero._ADDEDVALUE._AV_SP;
                        request.av_cd = upgradeHero._ADDEDVALUE._AV_CD;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._MARINE_LEVEL++;
                        _level = LocalDB.Instance._MARINE_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            // Both prices come from per-level tables here: reaching level 2 reads
                            // element 1 of _MARINE_MINERAL and _MARINE_GAS.
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._MARINE_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._MARINE_GAS[_level - 1];
                        }
                        // The same four values sent in the request are added to the stored marine
                        // stats; with _AV_HP 10, two upgrades add 20 HP.
                        LocalDB.Instance._MARINE._STATVALUE._HP += upgradeHero._ADDEDVALUE._AV_HP;
                        LocalDB.Instance._MARINE._STATVALUE._DP += upgradeHero._ADDEDVALUE._AV_DP;
                        LocalDB.Instance._MARINE._STATVALUE._SP += upgradeHero._ADDEDVALUE._AV_SP;
                        LocalDB.Instance._MARINE._STATVALUE._CD += upgradeHero._ADDEDVALUE._AV_CD;
                        GameManager.Instance._MARINE.ComputeStat();
                        Refresh();
                    }
                    break;
                // Marine2 gains only SP, sent and stored on _MARINE2, which is then recomputed.
                case UpgradeHeroType.Marine2:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADEMARINE2 request = new UPGRADEMARINE2();
                        request.index = index;
                        request.level = _level;
                        request.av_sp = upgradeHero._ADDEDVALUE._AV_SP;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._MARINE2_LEVEL++;
                        _level = LocalDB.Instance._MARINE2_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._MARINE2_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._MARINE2_GAS[_level - 1];
                        }
                        LocalDB.Instance._MARINE2._STATVALUE._SP += upgradeHero._ADDEDVALUE._AV_SP;
                        GameManager.Instance._MARINE2.ComputeStat();
                        Refresh();
                    }
                    break;
                // Tank gains only SP, sent and stored on _TANK, which is then recomputed.
                case UpgradeHeroType.Tank:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADETANK request = new UPGRADETANK();
                        request.index = index;
                        request.level = _level;
                        request.av_sp = upgradeHero._ADDEDVALUE._AV_SP;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._TANK_LEVEL++;
                        _level = LocalDB.Instance._TANK_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._TANK_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._TANK_GAS[_level - 1];
                        }
                        LocalDB.Instance._TANK._STATVALUE._SP += upgradeHero._ADDEDVALUE._AV_SP;
                        GameManager.Instance._TANK.ComputeStat();
                        Refresh();
                    }
                    break;
                // Drone gains two percentages, _AP_AM and _AP_AG, which are sent and added to
                // _DRONE.
                case UpgradeHeroType.Drone:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADEDRONE request = new UPGRADEDRONE();
                        request.index = index;
                        request.level = _level;
                        request.ap_am = upgradeHero._ADDEDPERCENT._AP_AM;
                        request.ap_ag = upgradeHero._ADDEDPERCENT._AP_AG;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._DRONE_LEVEL++;
                        _level = LocalDB.Instance._DRONE_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._DRONE_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._DRONE_GAS[_level - 1];
                        }
                        LocalDB.Instance._DRONE._AP_AM += upgradeHero._ADDEDPERCENT._AP_AM;
                        LocalDB.Instance._DRONE._AP_AG += upgradeHero._ADDEDPERCENT._AP_AG;
                        // The drone is recomputed, and _MARINE too; the two flag branches below
                        // also recompute _MARINE after their own unit.
                        GameManager.Instance._DRONE.ComputeStat();
                        GameManager.Instance._MARINE.ComputeStat();
                        Refresh();
                    }
                    break;
                // Flag1 adds the _AP_CR percentage to _FLAG1, then recomputes _FLAG1 and _MARINE.
                case UpgradeHeroType.Flag1:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADEFLAG1 request = new UPGRADEFLAG1();
                        request.index = index;
                        request.level = _level;
                        request.ap_cr = upgradeHero._ADDEDPERCENT._AP_CR;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._FLAG1_LEVEL++;
                        _level = LocalDB.Instance._FLAG1_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._FLAG1_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._FLAG1_GAS[_level - 1];
                        }
                        LocalDB.Instance._FLAG1._AP_CR += upgradeHero._ADDEDPERCENT._AP_CR;
                        GameManager.Instance._FLAG1.ComputeStat();
                        GameManager.Instance._MARINE.ComputeStat();
                        Refresh();
                    }
                    break;
                // Flag2 adds the _AP_DP percentage to _FLAG2, then recomputes _FLAG2 and _MARINE.
                case UpgradeHeroType.Flag2:
                    if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
                    {
                        UPGRADEFLAG2 request = new UPGRADEFLAG2();
                        request.index = index;
                        request.level = _level;
                        request.ap_dp = upgradeHero._ADDEDPERCENT._AP_DP;
                        request.mineral = _mineral_cost;
                        request.gas = _gas_cost;
                        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
                        LocalDB.Instance._FLAG2_LEVEL++;
                        _level = LocalDB.Instance._FLAG2_LEVEL;
                        if (_level >= LocalDB.Instance.MAX_LEVEL)
                        {
                            _level = LocalDB.Instance.MAX_LEVEL;
                            _maxlevel = true;
                        }
                        else
                        {
                            _mineral_cost = LocalDB.Instance._LEVELUP_COST._FLAG2_MINERAL[_level - 1];
                            _gas_cost = LocalDB.Instance._LEVELUP_COST._FLAG2_GAS[_level - 1];
                        }
                        LocalDB.Instance._FLAG2._AP_DP += upgradeHero._ADDEDPERCENT._AP_DP;
                        GameManager.Instance._FLAG2.ComputeStat();
                        GameManager.Instance._MARINE.ComputeStat();
                        Refresh();
                    }
                    break;
            }
        }
    }
}
