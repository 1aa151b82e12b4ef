/*
 * Holds one long-lived in-memory copy of the game's tuning constants and the local player's state:
 * resources, equipment, stats, skills, medals, missions and attendance. It also holds an arena
 * opponent's loadout. Server messages are applied by copying fields across. UINFOtoLocalDB loads
 * the full player record, REQARENAtoLocalDB loads the opponent into _OTHER and into the opponent
 * counts of the shared medal entries, and REFRESHASSETtoLocalDB overwrites only the three currency
 * totals. The static Instance is set only when Initialize is called, while Awake keeps the object
 * alive across scene loads.
 */
using UnityEngine;

public class LocalDB : MonoBehaviour
{
    /// <summary>
    /// Shared access point that stays null until Initialize runs, because Awake does not assign it,
    /// so code reading Instance earlier sees null. If more than one LocalDB calls Initialize, the
    /// last call replaces the reference.
    /// </summary>
    public static LocalDB Instance;

    [Header("-- Constant --")]
    public int MAX_RANK = 19;                   // 최대 계급 수
    public int MAX_LEVEL = 100;                 // 최대 레벨 수
    public int MAX_SKILL_LEVEL = 30;            // 최대 스킬레벨 수
    /// <summary>
    /// Declared short, so a literal above 32767 will not compile here; 1000 and the 9900 on the
    /// next field both fit.
    /// </summary>
    public short _REWARDATTEND_GAS_HERO = 1000; // 출석 보상 가스
    public short _REWARDIAP_GAS_HERO = 9900;    // IAP 구매시 보상 가스
    /// <summary>
    /// Loop bound for both medal loops below. With 22, n runs 0 to 21, so each of the three medal
    /// arrays and the second dimension of the incoming medal table need at least 22 entries.
    /// Otherwise an IndexOutOfRangeException stops the load part-way through.
    /// </summary>
    public short _MEDAL_MAXSIZE = 22;           // 메달 최대 종류 수
    /// <summary>
    /// These three per-tier counts are passed as the second argument to setHaveCount and
    /// setOtherHaveCount: bronze with bronze entries, silver with silver, gold with gold.
    /// </summary>
    public short _MEDAL_BRONZE_MAXCOUNT = 20;   // 메달 브론즈 보유 최대 수
    public short _MEDAL_SILVER_MAXCOUNT = 50;   // 메달 실버 보유 최대 수
    public short _MEDAL_GOLD_MAXCOUNT = 80;     // 메달 골드 보유 최대 수
    /// <summary>
    /// Declared int rather than short, which is what lets it hold 1,000,000; a short would stop at
    /// 32767.
    /// </summary>
    public int _MEDAL_NORMAL_DRAWING_COST = 1000000;    // 메달 일반 뽑기 비용
    public int _MEDAL_ADVANCED_DRAWING_COST = 1000;     // 메달 고급 뽑기 비용
    public Sprite[] _BORIMAGE;

    [Header("-- Marine --")]
    public short _HAS_MARINE    = 1;            // 마린 보유
    /// <summary>
    /// These level fields start at 1 and are replaced by UINFOtoLocalDB with the record's values,
    /// as are the drone and flag levels.
    /// </summary>
    public short _MARINE_RANK   = 1;            // 마린 계급
    public short _MARINE_LEVEL  = 1;            // 마린 레벨
    public short _BULLET_LEVEL  = 1;            // 마린 총알
    public short _MARINE2_LEVEL = 1;            // 마린2 레벨
    public short _GRENADE_LEVEL = 1;            // 마린2 수류탄
    public short _TANK_LEVEL    = 1;            // 탱크 레벨
    public short _CANNONBALL_LEVEL = 1;         // 탱크 폭탄
    public short _DRONE_LEVEL   = 1;            // 드론 레벨
    public short _FLAG1_LEVEL   = 1;            // 깃발 #1 레벨
    public short _FLAG2_LEVEL   = 1;            // 깃발 #2 레벨
    /// <summary>
    /// Hidden from the Inspector but still public and serialized. Every flag starts false, and no
    /// method in this class sets any of them.
    /// </summary>
    [HideInInspector] public bool STATUS_MAIL_MAIL                  = false;
    [HideInInspector] public bool STATUS_STORE_HERO                 = false;
    [HideInInspector] public bool STATUS_STORE_CONSUME              = false;
    [HideInInspector] public bool STATUS_EVENT_ATTEND               = false;
    [HideInInspector] public bool STATUS_EVENT_EVENT                = false;
    [HideInInspector] public bool STATUS_EVENT_COUPON               = false;
    [HideInInspector] public bool STATUS_MISSION_DAILY              = false;
    [HideInInspector] public bool STATUS_MISSION_ACHIVE             = false;
    [HideInInspector] public bool STATUS_MEDAL_DRAWING              = false;
    [HideInInspector] public bool STATUS_MEDAL_BRONZE               = false;
    [HideInInspector] public bool STATUS_MEDAL_SILVER               = false;
    [HideInInspector] public bool STATUS_MEDAL_GOLD                 = false;
    [HideInInspector] public bool STATUS_UPGRADE_HERO               = false;
    [HideInInspector] public bool STATUS_UPGRADE_CONSUME            = false;
    [HideInInspector] public bool STATUS_UPGRADE_TARGET             = false;
    [HideInInspector] public bool STATUS_UPGRADE_SKILL              = false;
    [HideInInspector] public bool STATUS_CUSTOM_TARGET              = false;
    [HideInInspector] public bool STATUS_CUSTOM_MARINE              = false;
    [HideInInspector] public bool STATUS_CUSTOM_BULLET              = false;
    [HideInInspector] public bool STATUS_CUSTOM_WEAPON              = false;
    [HideInInspector] public bool STATUS_CUSTOM_MARINE2             = false;
    [HideInInspector] public bool STATUS_CUSTOM_GRENADE             = false;
    [HideInInspector] public bool STATUS_CUSTOM_TANK                = false;
    [HideInInspector] public bool STATUS_CUSTOM_CANNONBALL          = false;
    [HideInInspector] public bool STATUS_CUSTOM_DRONE               = false;
    [HideInInspector] public bool STATUS_CUSTOM_FLAG1               = false;
    [HideInInspector] public bool STATUS_CUSTOM_FLAG2               = false;
    public LDBLevelupCost _LEVELUP_COST;

    [Space(10)]
    [Header("-- Collision Effect --")]
    public CollisionEffect _GUN_EFFECT;
    public CollisionEffect _GRENADE_EFFECT;
    public CollisionEffect _CANNONBALL_EFFECT;
    public CollisionEffect _INFECTION_EFFECT;

    [Space(10)]
    [Header("-- Runtime value --")]
    public long _MINERAL_INST;
    /// <summary>
    /// Runtime counters grouped with _MINERAL_INST. None of the load methods here write them, so a
    /// server load or asset refresh leaves their current values in place.
    /// </summary>
    public long _GAS_INST;
    public long _MAGAZINE_INST;
    public long _MINERAL_PAY;
    public long _GAS_PAY;
    public long _MAGAZINE_PAY;
    public long _TOUCH_INST;
    public long _TOUCH_RELOAD_INST;
    public long _DAMAGE_INST;
    /// <summary>
    /// Also left untouched by every load in this class.
    /// </summary>
    public int _UNREAD_MAIL_COUNT;

    [Header("-- Player information --")]
    public string _UID;     // 유니크 아이디
    public string _UNAME;   // 닉네임
    /// <summary>
    /// _MINERAL, _GAS and _MAGAZINE are overwritten both by the full load and by
    /// REFRESHASSETtoLocalDB; _SCORE and _POWER are overwritten only by the full load.
    /// </summary>
    public long _MINERAL;   // 광물
    public long _GAS;       // 가스
    public long _MAGAZINE;  // 탄창
    public int _SCORE;      // 스코어
    public int _POWER;      // POWER
    [Space(10)]
    public LDBAnalysis _ANALYSIS;
    /// <summary>
    /// Reset through InitDailyMissionData on every full load.
    /// </summary>
    public LDBRuntime _RUNTIME;

    [Header("-- Other Marine --")]
    public LDBOther _OTHER;

    /// <summary>
    /// Nested objects such as this are never created in this class; the load methods only assign
    /// into their fields. Each one must exist before the first load, or a NullReferenceException is
    /// thrown at that point of the copy.
    /// </summary>
    public LDBMarine _MARINE;           // 보유 마린
    public LDBBullet _BULLET;           // 마린 총알

    [Header("-- Marine2 --")]
    public short _HAS_MARINE2 = 0;      // 마린2 보유
    public LDBMarine2 _MARINE2;         // 보유 마린2
    public LDBGrenade _GRENADE;         // 마린2 수류탄


    [Header("-- Tank --")]
    public short _HAS_TANK = 0;         // 탱크 보유
    public LDBTank _TANK;               // 보유 탱크
    public LDBCannonBall _CANNONBALL;   // 탱크 폭탄

    [Header("-- Drone --")]
    public short _HAS_DRONE = 0;        // 드론 보유
    public LDBDrone _DRONE;             // 보유 드론

    [Header("-- Flag1 --")]
    public short _HAS_FLAG1 = 0;        // 깃발1 보유
    public LDBFlag _FLAG1;              // 보유 깃발1

    [Header("-- Flag2 --")]
    public short _HAS_FLAG2 = 0;        // 깃발2 보유
    public LDBFlag _FLAG2;              // 보유 깃발2

    [Header("-- Target --")]
    public LDBTarget _TARGET;           // 우주선
    [Space(10)]
    public LDBCustomTarget[] _TARGETCUSTOMS;        // 보유 우주선
    /// <summary>
    /// The Header on the next line applies to the field after it, so in the Inspector this flag is
    /// listed under the Target group, not Skill.
    /// </summary>
    public bool _SKILL_ENERGY_RATE_INSTANCE     = false;    // 스킬 에너지 충전 배율 Instance
    [Header("-- Skill --")]
    public int _SKILL_ENERGY_MAX                = 10;       // 스킬 에너지 최대 수
    /// <summary>
    /// No load in this class overwrites the energy maximum, rate or duration, so the serialized
    /// values stay in effect.
    /// </summary>
    public float _SKILL_ENERGY_RATE             = 1f;       // 스킬 에너지 충전 배율
    public float _SKILL_ENERGY_DURATION         = 45f;      // 스킬 에너지 충전 시간, sec
    /// <summary>
    /// Needs at least six entries, because UINFOtoLocalDB calls into indices 0 to 5 directly.
    /// </summary>
    public LDBSkill[] _SKILLS;

    [Header("-- Resources Marine --")]
    public LDBCustomMarine[] _MARINECUSTOMS;    // 보유 마린
    public LDBNecklace[] _NECKLACES;            // 보유 목걸이
    public LDBEarring[] _EARRINGS;              // 보유 귀걸이
    public LDBRing[] _RINGS;                    // 보유 반지
    public LDBCustomWeapon[] _WEAPONCUSTOMS;    // 보유 무기
    [Space(10)]
    public LDBCustomBullet[] _BULLETCUSTOMS;    // 보유 총알

    [Header("-- Resources Marine2 --")]
    public LDBCustomMarine2[] _MARINE2CUSTOMS;  // 보유 마린2
    [Space(10)]
    public LDBCustomGrenade[] _GRENADECUSTOMS;  // 보유 수류탄

    [Header("-- Resources Tank --")]
    public LDBCustomTank[] _TANKCUSTOMS;            // 보유 탱크
    [Space(10)]
    public LDBCustomCannonBall[] _CANNONBALLCUSTOMS;// 보유 폭탄

    [Header("-- Resources Drone --")]
    public LDBCustomDrone[] _DRONECUSTOMS;      // 보유 드론

    [Header("-- Resources Flag1 --")]
    public LDBCustomFlag[] _FLAG1CUSTOMS;       // 보유 깃발

    [Header("-- Resources Flag2 --")]
    public LDBCustomFlag[] _FLAG2CUSTOMS;       // 보유 깃발

    [Header("-- Resources Medal --")]
    public LDBMedal[] _MEDAL_BRONZE;
    public LDBMedal[] _MEDAL_SILVER;
    public LDBMedal[] _MEDAL_GOLD;

    [Header("-- Resources Daily Mission --")]
    public LDBMission[] _MISSION_DAILY;

    [Header("-- Resources Achivement Mission --")]
    public LDBMission[] _MISSION_ACHIVEMENT;

    [Header("-- Resources Upgrade --")]
    public LDBUpgradeHero[] _UPGRADE_HERO;
    public LDBUpgradeConsume[] _UPGRADE_CONSUME;
    public LDBUpgradeTarget[] _UPGRADE_TARGET;
    public LDBUpgradeSkill[] _UPGRADE_SKILL;

    [Header("-- Resources Store --")]
    public LDBStoreGas[] _STORE_GAS;
    public LDBStorePackage[] _STORE_PACKAGE;
    public LDBStoreHero[] _STORE_HERO;
    public LDBStoreConsume[] _STORE_CONSUME;

    [Header("-- Resources Event Attend --")]
    public int _EVENT_ATTEND_INAROW;    // 출석부 연속 출석
    /// <summary>
    /// Written by the full load together with the in-a-row count; the _EVENT_ATTENDS table itself
    /// is not changed.
    /// </summary>
    public int _EVENT_ATTEND_TIMES;     // 출석부 누적 출석
    public int _EVENT_ATTEND_RECEIVE;   // 출석부 누적 출석 보상 횟수
    public LDBEventAttend[] _EVENT_ATTENDS;


    //------------------------------------------------------
    public void Initialize()
    {
        // Must be called explicitly; Instance stays null until then, even after Awake has run.
        Instance = this;
    }
    /// <summary>
    /// DontDestroyOnLoad keeps this GameObject, and so every cached value here, alive when a new
    /// scene loads.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start()
    {
        // Stops the device screen from dimming or sleeping. Nothing in this class restores the
        // previous setting, so it lasts for the rest of the session.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Replaces the local player's state with the server record in one pass: identity and
    /// currencies first, then marine, marine2, tank, drone, flag1, flag2, target, skills, analysis,
    /// medals, achievement missions, a runtime reset, attendance and daily missions. Nothing is
    /// validated or clamped. An exception from a missing object or a short array stops the copy and
    /// leaves the earlier fields already updated.
    /// </summary>
    public void UINFOtoLocalDB(UINFO uinfo)
    {
        _UID = uinfo.uid;
        // Goes through SetUname rather than assigning _UNAME directly, so both paths store the
        // name the same way.
        SetUname(uinfo.uname);
        _MINERAL = uinfo.mineral;
        _GAS = uinfo.gas;
        _MAGAZINE = uinfo.magazine;
        _SCORE = uinfo.score;
        _POWER = uinfo.power;
        _HAS_MARINE = uinfo.has_marine;
        _MARINE_RANK = uinfo.marine_rank;
        _MARINE_LEVEL = uinfo.marine_level;
        // 총알
        _BULLET_LEVEL = uinfo._MARINE_BULLET._BULLET_LEVEL;
        // The projectile level goes into the top-level _BULLET_LEVEL, while the projectile's
        // _AV_SP and _NO_CUSTOM go into _BULLET. The grenade and cannonball blocks below repeat
        // this pattern.
        _BULLET._AV_SP = uinfo._MARINE_BULLET._BULLET_SP;
        _BULLET._NO_CUSTOM = uinfo._MARINE_BULLET._NO_CUSTOM;
        // 마린
        _MARINE._NO_CUSTOM      = uinfo._MARINE_CUSTOM._NO_CUSTOM;
        _MARINE._NO_NECKLACE    = uinfo._MARINE_CUSTOM._NO_NECKLACE;
        _MARINE._NO_EARRING1    = uinfo._MARINE_CUSTOM._NO_EARRING1;
        _MARINE._NO_EARRING2    = uinfo._MARINE_CUSTOM._NO_EARRING2;
        _MARINE._NO_RING1       = uinfo._MARINE_CUSTOM._NO_RING1;
        _MARINE._NO_RING2       = uinfo._MARINE_CUSTOM._NO_RING2;
        _MARINE._NO_WEAPON      = uinfo._MARINE_CUSTOM._NO_WEAPON;

        // All twenty stat fields are copied one to one. Adding a stat means a new line here, in
        // the marine2 and tank blocks, and in the three matching blocks of REQARENAtoLocalDB.
        _MARINE._STATVALUE._HP      = uinfo._MARINE_STAT._HP;
        _MARINE._STATVALUE._DP      = uinfo._MARINE_STAT._DP;
        _MARINE._STATVALUE._SP      = uinfo._MARINE_STAT._SP;
        _MARINE._STATVALUE._AS      = uinfo._MARINE_STAT._AS;
        _MARINE._STATVALUE._AS_PVP  = uinfo._MARINE_STAT._AS_PVP;
        _MARINE._STATVALUE._AV      = uinfo._MARINE_STAT._AV;
        _MARINE._STATVALUE._CR      = uinfo._MARINE_STAT._CR;
        _MARINE._STATVALUE._CD      = uinfo._MARINE_STAT._CD;
        _MARINE._STATVALUE._CDI     = uinfo._MARINE_STAT._CDI;
        _MARINE._STATVALUE._CDD     = uinfo._MARINE_STAT._CDD;
        _MARINE._STATVALUE._CDI_PVP = uinfo._MARINE_STAT._CDI_PVP;
        _MARINE._STATVALUE._CDD_PVP = uinfo._MARINE_STAT._CDD_PVP;
        _MARINE._STATVALUE._CDI_BOSS = uinfo._MARINE_STAT._CDI_BOSS;
        _MARINE._STATVALUE._CDD_BOSS = uinfo._MARINE_STAT._CDD_BOSS;
        _MARINE._STATVALUE._DI      = uinfo._MARINE_STAT._DI;
        _MARINE._STATVALUE._DD      = uinfo._MARINE_STAT._DD;
        _MARINE._STATVALUE._DI_PVP  = uinfo._MARINE_STAT._DI_PVP;
        _MARINE._STATVALUE._DD_PVP  = uinfo._MARINE_STAT._DD_PVP;
        _MARINE._STATVALUE._DI_BOSS = uinfo._MARINE_STAT._DI_BOSS;
        _MARINE._STATVALUE._DD_BOSS = uinfo._MARINE_STAT._DD_BOSS;

        // 마린2
        _HAS_MARINE2    = uinfo.has_marine2;
        _MARINE2_LEVEL  = uinfo.marine2_level;
        // Marine2 follows the marine layout, with _GRENADE as its projectile and the level stored
        // in _GRENADE_LEVEL.
        _GRENADE_LEVEL  = uinfo._MARINE2_BULLET._BULLET_LEVEL;
        _GRENADE._AV_SP = uinfo._MARINE2_BULLET._BULLET_SP;
        _GRENADE._NO_CUSTOM = uinfo._MARINE2_BULLET._NO_CUSTOM;

        _MARINE2._NO_CUSTOM     = uinfo._MARINE2_CUSTOM._NO_CUSTOM;
        _MARINE2._NO_NECKLACE   = uinfo._MARINE2_CUSTOM._NO_NECKLACE;
        _MARINE2._NO_EARRING1   = uinfo._MARINE2_CUSTOM._NO_EARRING1;
        _MARINE2._NO_EARRING2   = uinfo._MARINE2_CUSTOM._NO_EARRING2;
        _MARINE2._NO_RING1      = uinfo._MARINE2_CUSTOM._NO_RING1;
        _MARINE2._NO_RING2      = uinfo._MARINE2_CUSTOM._NO_RING2;
        _MARINE2._NO_WEAPON     = uinfo._MARINE2_CUSTOM._NO_WEAPON;

        _MARINE2._STATVALUE._HP     = uinfo._MARINE2_STAT._HP;
        _MARINE2._STATVALUE._DP     = uinfo._MARINE2_STAT._DP;
        _MARINE2._STATVALUE._SP     = uinfo._MARINE2_STAT._SP;
        _MARINE2._STATVALUE._AS     = uinfo._MARINE2_STAT._AS;
        _MARINE2._STATVALUE._AS_PVP = uinfo._MARINE2_STAT._AS_PVP;
        _MARINE2._STATVALUE._AV     = uinfo._MARINE2_STAT._AV;
        _MARINE2._STATVALUE._CR     = uinfo._MARINE2_STAT._CR;
        _MARINE2._STATVALUE._CD     = uinfo._MARINE2_STAT._CD;
        _MARINE2._STATVALUE._CDI    = uinfo._MARINE2_STAT._CDI;
        _MARINE2._STATVALUE._CDD    = uinfo._MARINE2_STAT._CDD;
        _MARINE2._STATVALUE._CDI_PVP = uinfo._MARINE2_STAT._CDI_PVP;
        _MARINE2._STATVALUE._CDD_PVP = uinfo._MARINE2_STAT._CDD_PVP;
        _MARINE2._STATVALUE._CDI_BOSS = uinfo._MARINE2_STAT._CDI_BOSS;
        _MARINE2._STATVALUE._CDD_BOSS = uinfo._MARINE2_STAT._CDD_BOSS;

        _MARINE2._STATVALUE._DI     = uinfo._MARINE2_STAT._DI; 
        _MARINE2._STATVALUE._DD     = uinfo._MARINE2_STAT._DD;
        _MARINE2._STATVALUE._DI_PVP = uinfo._MARINE2_STAT._DI_PVP;
        _MARINE2._STATVALUE._DD_PVP = uinfo._MARINE2_STAT._DD_PVP;
        _MARINE2._STATVALUE._DI_BOSS = uinfo._MARINE2_STAT._DI_BOSS;
        _MARINE2._STATVALUE._DD_BOSS = uinfo._MARINE2_STAT._DD_BOSS;

        // 탱크
        _HAS_TANK       = uinfo.has_tank;
        _TANK_LEVEL     = uinfo.tank_level;
        // Tank follows the same layout, with _CANNONBALL as its projectile and the level stored in
        // _CANNONBALL_LEVEL.
        _CANNONBALL_LEVEL = uinfo._TANK_BULLET._BULLET_LEVEL;
        _CANNONBALL._AV_SP = uinfo._TANK_BULLET._BULLET_SP;
        _CANNONBALL._NO_CUSTOM = uinfo._TANK_BULLET._NO_CUSTOM;

        _TANK._NO_CUSTOM    = uinfo._TANK_CUSTOM._NO_CUSTOM;
        _TANK._NO_NECKLACE  = uinfo._TANK_CUSTOM._NO_NECKLACE;
        _TANK._NO_EARRING1  = uinfo._TANK_CUSTOM._NO_EARRING1;
        _TANK._NO_EARRING2  = uinfo._TANK_CUSTOM._NO_EARRING2;
        _TANK._NO_RING1     = uinfo._TANK_CUSTOM._NO_RING1;
        _TANK._NO_RING2     = uinfo._TANK_CUSTOM._NO_RING2;
        _TANK._NO_WEAPON    = uinfo._TANK_CUSTOM._NO_WEAPON;

        _TANK._STATVALUE._HP        = uinfo._TANK_STAT._HP;
        _TANK._STATVALUE._DP        = uinfo._TANK_STAT._DP;
        _TANK._STATVALUE._SP        = uinfo._TANK_STAT._SP;
        _TANK._STATVALUE._AS        = uinfo._TANK_STAT._AS;
        _TANK._STATVALUE._AS_PVP    = uinfo._TANK_STAT._AS_PVP;
        _TANK._STATVALUE._AV        = uinfo._TANK_STAT._AV;
        _TANK._STATVALUE._CR        = uinfo._TANK_STAT._CR;
        _TANK._STATVALUE._CD        = uinfo._TANK_STAT._CD;
        _TANK._STATVALUE._CDI       = uinfo._TANK_STAT._CDI;
        _TANK._STATVALUE._CDD       = uinfo._TANK_STAT._CDD;
        _TANK._STATVALUE._CDI_PVP   = uinfo._TANK_STAT._CDI_PVP;
        _TANK._STATVALUE._CDD_PVP   = uinfo._TANK_STAT._CDD_PVP;
        _TANK._STATVALUE._CDI_BOSS  = uinfo._TANK_STAT._CDI_BOSS;
        _TANK._STATVALUE._CDD_BOSS  = uinfo._TANK_STAT._CDD_BOSS;
        _TANK._STATVALUE._DI        = uinfo._TANK_STAT._DI;
        _TANK._STATVALUE._DD        = uinfo._TANK_STAT._DD;
        _TANK._STATVALUE._DI_PVP    = uinfo._TANK_STAT._DI_PVP;
        _TANK._STATVALUE._DD_PVP    = uinfo._TANK_STAT._DD_PVP;
        _TANK._STATVALUE._DI_BOSS   = uinfo._TANK_STAT._DI_BOSS;
        _TANK._STATVALUE._DD_BOSS   = uinfo._TANK_STAT._DD_BOSS;

        // 드론
        _HAS_DRONE = uinfo.has_drone;
        _DRONE_LEVEL = uinfo.drone_level;

        // The drone takes six _NO_* slots and no weapon slot, and its stats are only _AP_AM and
        // _AP_AG rather than the twenty-field block.
        _DRONE._NO_CUSTOM = uinfo._DRONE_CUSTOM._NO_CUSTOM;
        _DRONE._NO_NECKLACE = uinfo._DRONE_CUSTOM._NO_NECKLACE;
        _DRONE._NO_EARRING1 = uinfo._DRONE_CUSTOM._NO_EARRING1;
        _DRONE._NO_EARRING2 = uinfo._DRONE_CUSTOM._NO_EARRING2;
        _DRONE._NO_RING1 = uinfo._DRONE_CUSTOM._NO_RING1;
        _DRONE._NO_RING2 = uinfo._DRONE_CUSTOM._NO_RING2;

        _DRONE._AP_AM = uinfo._DRONE_STAT._AP_AM;
        _DRONE._AP_AG = uinfo._DRONE_STAT._AP_AG;

        // 깃발1
        _HAS_FLAG1      = uinfo.has_flag1;
        _FLAG1_LEVEL    = uinfo.flag1_level;

        _FLAG1._NO_CUSTOM    = uinfo._FLAG1_CUSTOM._NO_CUSTOM;
        _FLAG1._NO_NECKLACE  = uinfo._FLAG1_CUSTOM._NO_NECKLACE;
        _FLAG1._NO_EARRING1  = uinfo._FLAG1_CUSTOM._NO_EARRING1;
        _FLAG1._NO_EARRING2  = uinfo._FLAG1_CUSTOM._NO_EARRING2;
        _FLAG1._NO_RING1     = uinfo._FLAG1_CUSTOM._NO_RING1;
        _FLAG1._NO_RING2     = uinfo._FLAG1_CUSTOM._NO_RING2;
        // Flag1 takes only _AP_CR from the record and has _AP_DP set to 0; Flag2 below is the
        // mirror image. Each flag object therefore holds at most one server value, with the other
        // field 0.
        _FLAG1._AP_CR        = uinfo._FLAG1_STAT._AP_CR;
        _FLAG1._AP_DP        = 0;

        // 깃발2
        _HAS_FLAG2 = uinfo.has_flag2;
        _FLAG2_LEVEL = uinfo.flag2_level;

        _FLAG2._NO_CUSTOM = uinfo._FLAG2_CUSTOM._NO_CUSTOM;
        _FLAG2._NO_NECKLACE = uinfo._FLAG2_CUSTOM._NO_NECKLACE;
        _FLAG2._NO_EARRING1 = uinfo._FLAG2_CUSTOM._NO_EARRING1;
        _FLAG2._NO_EARRING2 = uinfo._FLAG2_CUSTOM._NO_EARRING2;
        _FLAG2._NO_RING1 = uinfo._FLAG2_CUSTOM._NO_RING1;
        _FLAG2._NO_RING2 = uinfo._FLAG2_CUSTOM._NO_RING2;
        _FLAG2._AP_CR = 0;
        _FLAG2._AP_DP = uinfo._FLAG2_STAT._AP_DP;


        // 타겟
        _TARGET._HP_LEVEL       = uinfo.target_hp_level;
        // The target keeps both a level and an effect value for HP and for mineral, copied as
        // given with no recomputation from the level.
        _TARGET._HP_EFFECT      = uinfo.target_hp_effect;
        _TARGET._MINERAL_LEVEL  = uinfo.target_mineral_level;
        _TARGET._MINERAL_EFFECT = uinfo.target_mineral_effect;
        _TARGET._NO_CUSTOM      = uinfo.target_no_custom;

        // Skills 0 to 4 get only a level through Init, while skill 5 alone uses InitEx, which also
        // receives an experience value. With fewer than six _SKILLS entries, the call on the
        // missing index throws and the rest of the load is skipped.
        _SKILLS[0].Init(uinfo.skill_0_level);
        _SKILLS[1].Init(uinfo.skill_1_level);
        _SKILLS[2].Init(uinfo.skill_2_level);
        _SKILLS[3].Init(uinfo.skill_3_level);
        _SKILLS[4].Init(uinfo.skill_4_level);
        _SKILLS[5].InitEx(uinfo.skill_5_level, uinfo.skill_5_level_exp);

        // 분석
        _ANALYSIS._DAMAGE           = uinfo.an_damage;
        // Running totals are copied verbatim; the runtime counters such as _DAMAGE_INST are not
        // added onto them here.
        _ANALYSIS._TOUCH            = uinfo.an_touch;
        _ANALYSIS._TOUCH_RELOAD     = uinfo.an_touch_reload;
        _ANALYSIS._MINERAL_EARN     = uinfo.an_mineral_earn;
        _ANALYSIS._GAS_EARN         = uinfo.an_gas_earn;
        _ANALYSIS._MAGAZINE_EARN    = uinfo.an_magazine_earn;
        _ANALYSIS._MINERAL_SPEND    = uinfo.an_mineral_spend;
        _ANALYSIS._GAS_SPEND        = uinfo.an_gas_spend;
        _ANALYSIS._MAGAZINE_SPEND   = uinfo.an_magazine_spend;
        _ANALYSIS._DO_SKILL0        = uinfo.an_skill_0;
        _ANALYSIS._DO_SKILL1        = uinfo.an_skill_1;
        _ANALYSIS._DO_SKILL2        = uinfo.an_skill_2;
        _ANALYSIS._DO_SKILL3        = uinfo.an_skill_3;
        _ANALYSIS._DO_SKILL4        = uinfo.an_skill_4;
        _ANALYSIS._DO_SKILL5        = uinfo.an_skill_5;
        _ANALYSIS._NORMAL_DRAWING   = uinfo.an_normal_drawing;
        _ANALYSIS._ADVANCED_DRAWING = uinfo.an_advanced_drawing;

        // 메달
        for (int n = 0; n < _MEDAL_MAXSIZE; n++)
        {
            // Row 0 of uinfo.medal feeds bronze, row 1 silver and row 2 gold, with column n
            // matching slot n, and each tier's count constant goes along. For n = 3, the calls
            // read medal[0,3], medal[1,3] and medal[2,3].
            _MEDAL_BRONZE[n].setHaveCount(uinfo.medal[0, n], _MEDAL_BRONZE_MAXCOUNT);
            _MEDAL_SILVER[n].setHaveCount(uinfo.medal[1, n], _MEDAL_SILVER_MAXCOUNT);
            _MEDAL_GOLD[n].setHaveCount(uinfo.medal[2, n], _MEDAL_GOLD_MAXCOUNT);
        }

        // 업적 미션
        for(int n = 0; n < _MISSION_ACHIVEMENT.Length; n++)
        {
            // Achievement steps come from row 0 of uinfo.mission, bounded by
            // _MISSION_ACHIVEMENT.Length, so that row needs at least as many columns as the array
            // has entries.
            LDBMission mission = _MISSION_ACHIVEMENT[n];
            mission._STEP = uinfo.mission[0, n];
        }
        // 일일 미션 초기화
        InitDailyMissionData();

        // 출석부
        _EVENT_ATTEND_INAROW    = uinfo.attend_inarow;
        // The _RUNTIME reset runs through InitDailyMissionData just before this, so these
        // attendance values and the daily steps below are written after it.
        _EVENT_ATTEND_TIMES     = uinfo.attend_times;
        _EVENT_ATTEND_RECEIVE   = uinfo.attend_receive;

        // 일일 미션
        for (int n = 0; n < _MISSION_DAILY.Length; n++)
        {
            // Daily steps come from row 1 of uinfo.mission, bounded by _MISSION_DAILY.Length; row
            // 0 is the achievement row used above.
            LDBMission mission = _MISSION_DAILY[n];
            mission._STEP = uinfo.mission[1, n];
        }
    }


    // 상대 마린 정보 업에이트
    public void REQARENAtoLocalDB(REQARENA uinfo)
    {
        // -------------------------------------------------
        // 아레나의 상대 플레이어 정보
        _OTHER._HAS_MARINE      = uinfo.has_marine;
        // REQARENAtoLocalDB fills _OTHER with the same unit-by-unit mapping as the full load. It
        // touches none of the local player's currency, name, score, target, skill, analysis,
        // mission or attendance fields. The only shared state it writes is the medal entries,
        // through setOtherHaveCount.
        _OTHER._MARINE_RANK     = uinfo.marine_rank;
        _OTHER._MARINE_LEVEL    = uinfo.marine_level;

        // 총알
        _OTHER._BULLET_LEVEL    = uinfo._MARINE_BULLET._BULLET_LEVEL;
        // As in the player load, the projectile level goes to _OTHER._BULLET_LEVEL, while _AV_SP
        // and _NO_CUSTOM go to _OTHER._BULLET.
        _OTHER._BULLET._AV_SP   = uinfo._MARINE_BULLET._BULLET_SP;
        _OTHER._BULLET._NO_CUSTOM = uinfo._MARINE_BULLET._NO_CUSTOM;
        // 마린
        _OTHER._MARINE._NO_CUSTOM   = uinfo._MARINE_CUSTOM._NO_CUSTOM;
        _OTHER._MARINE._NO_NECKLACE = uinfo._MARINE_CUSTOM._NO_NECKLACE;
        _OTHER._MARINE._NO_EARRING1 = uinfo._MARINE_CUSTOM._NO_EARRING1;
        _OTHER._MARINE._NO_EARRING2 = uinfo._MARINE_CUSTOM._NO_EARRING2;
        _OTHER._MARINE._NO_RING1 = uinfo._MARINE_CUSTOM._NO_RING1;
        _OTHER._MARINE._NO_RING2 = uinfo._MARINE_CUSTOM._NO_RING2;
        _OTHER._MARINE._NO_WEAPON = uinfo._MARINE_CUSTOM._NO_WEAPON;

        _OTHER._MARINE._STATVALUE._HP = uinfo._MARINE_STAT._HP;
        _OTHER._MARINE._STATVALUE._DP = uinfo._MARINE_STAT._DP;
        _OTHER._MARINE._STATVALUE._SP = uinfo._MARINE_STAT._SP;
        _OTHER._MARINE._STATVALUE._AS = uinfo._MARINE_STAT._AS;
        _OTHER._MARINE._STATVALUE._AS_PVP = uinfo._MARINE_STAT._AS_PVP;
        _OTHER._MARINE._STATVALUE._AV = uinfo._MARINE_STAT._AV;
        _OTHER._MARINE._STATVALUE._CR = uinfo._MARINE_STAT._CR;
        _OTHER._MARINE._STATVALUE._CD = uinfo._MARINE_STAT._CD;
        _OTHER._MARINE._STATVALUE._CDI = uinfo._MARINE_STAT._CDI;
        _OTHER._MARINE._STATVALUE._CDD = uinfo._MARINE_STAT._CDD;
        _OTHER._MARINE._STATVALUE._CDI_PVP = uinfo._MARINE_STAT._CDI_PVP;
        _OTHER._MARINE._STATVALUE._CDD_PVP = uinfo._MARINE_STAT._CDD_PVP;
        _OTHER._MARINE._STATVALUE._CDI_BOSS = uinfo._MARINE_STAT._CDI_BOSS;
        _OTHER._MARINE._STATVALUE._CDD_BOSS = uinfo._MARINE_STAT._CDD_BOSS;
        _OTHER._MARINE._STATVALUE._DI = uinfo._MARINE_STAT._DI;
        _OTHER._MARINE._STATVALUE._DD = uinfo._MARINE_STAT._DD;
        _OTHER._MARINE._STATVALUE._DI_PVP = uinfo._MARINE_STAT._DI_PVP;
        _OTHER._MARINE._STATVALUE._DD_PVP = uinfo._MARINE_STAT._DD_PVP;
        _OTHER._MARINE._STATVALUE._DI_BOSS = uinfo._MARINE_STAT._DI_BOSS;
        _OTHER._MARINE._STATVALUE._DD_BOSS = uinfo._MARINE_STAT._DD_BOSS;

        // 마린2
        _OTHER._HAS_MARINE2 = uinfo.has_marine2;
        _OTHER._MARINE2_LEVEL = uinfo.marine2_level;
        _OTHER._GRENADE_LEVEL = uinfo._MARINE2_BULLET._BULLET_LEVEL;
        _OTHER._GRENADE._AV_SP = uinfo._MARINE2_BULLET._BULLET_SP;
        _OTHER._GRENADE._NO_CUSTOM = uinfo._MARINE2_BULLET._NO_CUSTOM;

        _OTHER._MARINE2._NO_CUSTOM = uinfo._MARINE2_CUSTOM._NO_CUSTOM;
        _OTHER._MARINE2._NO_NECKLACE = uinfo._MARINE2_CUSTOM._NO_NECKLACE;
        _OTHER._MARINE2._NO_EARRING1 = uinfo._MARINE2_CUSTOM._NO_EARRING1;
        _OTHER._MARINE2._NO_EARRING2 = uinfo._MARINE2_CUSTOM._NO_EARRING2;
        _OTHER._MARINE2._NO_RING1 = uinfo._MARINE2_CUSTOM._NO_RING1;
        _OTHER._MARINE2._NO_RING2 = uinfo._MARINE2_CUSTOM._NO_RING2;
        _OTHER._MARINE2._NO_WEAPON = uinfo._MARINE2_CUSTOM._NO_WEAPON;

        _OTHER._MARINE2._STATVALUE._HP = uinfo._MARINE2_STAT._HP;
        _OTHER._MARINE2._STATVALUE._DP = uinfo._MARINE2_STAT._DP;
        _OTHER._MARINE2._STATVALUE._SP = uinfo._MARINE2_STAT._SP;
        _OTHER._MARINE2._STATVALUE._AS = uinfo._MARINE2_STAT._AS;
        _OTHER._MARINE2._STATVALUE._AS_PVP = uinfo._MARINE2_STAT._AS_PVP;
        _OTHER._MARINE2._STATVALUE._AV = uinfo._MARINE2_STAT._AV;
        _OTHER._MARINE2._STATVALUE._CR = uinfo._MARINE2_STAT._CR;
        _OTHER._MARINE2._STATVALUE._CD = uinfo._MARINE2_STAT._CD;
        _OTHER._MARINE2._STATVALUE._CDI = uinfo._MARINE2_STAT._CDI;
        _OTHER._MARINE2._STATVALUE._CDD = uinfo._MARINE2_STAT._CDD;
        _OTHER._MARINE2._STATVALUE._CDI_PVP = uinfo._MARINE2_STAT._CDI_PVP;
        _OTHER._MARINE2._STATVALUE._CDD_PVP = uinfo._MARINE2_STAT._CDD_PVP;
        _OTHER._MARINE2._STATVALUE._CDI_BOSS = uinfo._MARINE2_STAT._CDI_BOSS;
        _OTHER._MARINE2._STATVALUE._CDD_BOSS = uinfo._MARINE2_STAT._CDD_BOSS;
        _OTHER._MARINE2._STATVALUE._DI = uinfo._MARINE2_STAT._DI;
        _OTHER._MARINE2._STATVALUE._DD = uinfo._MARINE2_STAT._DD;
        _OTHER._MARINE2._STATVALUE._DI_PVP = uinfo._MARINE2_STAT._DI_PVP;
        _OTHER._MARINE2._STATVALUE._DD_PVP = uinfo._MARINE2_STAT._DD_PVP;
        _OTHER._MARINE2._STATVALUE._DI_BOSS = uinfo._MARINE2_STAT._DI_BOSS;
        _OTHER._MARINE2._STATVALUE._DD_BOSS = uinfo._MARINE2_STAT._DD_BOSS;

        // 탱크
        _OTHER._HAS_TANK = uinfo.has_tank;
        _OTHER._TANK_LEVEL = uinfo.tank_level;
        _OTHER._CANNONBALL_LEVEL = uinfo._TANK_BULLET._BULLET_LEVEL;
        _OTHER._CANNONBALL._AV_SP = uinfo._TANK_BULLET._BULLET_SP;
        _OTHER._CANNONBALL._NO_CUSTOM = uinfo._TANK_BULLET._NO_CUSTOM;

        _OTHER._TANK._NO_CUSTOM = uinfo._TANK_CUSTOM._NO_CUSTOM;
        _OTHER._TANK._NO_NECKLACE = uinfo._TANK_CUSTOM._NO_NECKLACE;
        _OTHER._TANK._NO_EARRING1 = uinfo._TANK_CUSTOM._NO_EARRING1;
        _OTHER._TANK._NO_EARRING2 = uinfo._TANK_CUSTOM._NO_EARRING2;
        _OTHER._TANK._NO_RING1 = uinfo._TANK_CUSTOM._NO_RING1;
        _OTHER._TANK._NO_RING2 = uinfo._TANK_CUSTOM._NO_RING2;
        _OTHER._TANK._NO_WEAPON = uinfo._TANK_CUSTOM._NO_WEAPON;

        _OTHER._TANK._STATVALUE._HP = uinfo._TANK_STAT._HP;
        _OTHER._TANK._STATVALUE._DP = uinfo._TANK_STAT._DP;
        _OTHER._TANK._STATVALUE._SP = uinfo._TANK_STAT._SP;
        _OTHER._TANK._STATVALUE._AS = uinfo._TANK_STAT._AS;
        _OTHER._TANK._STATVALUE._AS_PVP = uinfo._TANK_STAT._AS_PVP;
        _OTHER._TANK._STATVALUE._AV = uinfo._TANK_STAT._AV;
        _OTHER._TANK._STATVALUE._CR = uinfo._TANK_STAT._CR;
        _OTHER._TANK._STATVALUE._CD = uinfo._TANK_STAT._CD;
        _OTHER._TANK._STATVALUE._CDI = uinfo._TANK_STAT._CDI;
        _OTHER._TANK._STATVALUE._CDD = uinfo._TANK_STAT._CDD;
        _OTHER._TANK._STATVALUE._CDI_PVP = uinfo._TANK_STAT._CDI_PVP;
        _OTHER._TANK._STATVALUE._CDD_PVP = uinfo._TANK_STAT._CDD_PVP;
        _OTHER._TANK._STATVALUE._CDI_BOSS = uinfo._TANK_STAT._CDI_BOSS;
        _OTHER._TANK._STATVALUE._CDD_BOSS = uinfo._TANK_STAT._CDD_BOSS;
        _OTHER._TANK._STATVALUE._DI = uinfo._TANK_STAT._DI;
        _OTHER._TANK._STATVALUE._DD = uinfo._TANK_STAT._DD;
        _OTHER._TANK._STATVALUE._DI_PVP = uinfo._TANK_STAT._DI_PVP;
        _OTHER._TANK._STATVALUE._DD_PVP = uinfo._TANK_STAT._DD_PVP;
        _OTHER._TANK._STATVALUE._DI_BOSS = uinfo._TANK_STAT._DI_BOSS;
        _OTHER._TANK._STATVALUE._DD_BOSS = uinfo._TANK_STAT._DD_BOSS;

        // 드론
        _OTHER._HAS_DRONE = uinfo.has_drone;
        _OTHER._DRONE_LEVEL = uinfo.drone_level;

        // The opponent's drone uses the same six-slot, two-stat layout as the player's drone.
        _OTHER._DRONE._NO_CUSTOM = uinfo._DRONE_CUSTOM._NO_CUSTOM;
        _OTHER._DRONE._NO_NECKLACE = uinfo._DRONE_CUSTOM._NO_NECKLACE;
        _OTHER._DRONE._NO_EARRING1 = uinfo._DRONE_CUSTOM._NO_EARRING1;
        _OTHER._DRONE._NO_EARRING2 = uinfo._DRONE_CUSTOM._NO_EARRING2;
        _OTHER._DRONE._NO_RING1 = uinfo._DRONE_CUSTOM._NO_RING1;
        _OTHER._DRONE._NO_RING2 = uinfo._DRONE_CUSTOM._NO_RING2;

        _OTHER._DRONE._AP_AM = uinfo._DRONE_STAT._AP_AM;
        _OTHER._DRONE._AP_AG = uinfo._DRONE_STAT._AP_AG;

        // 깃발1
        _OTHER._HAS_FLAG1 = uinfo.has_flag1;
        _OTHER._FLAG1_LEVEL = uinfo.flag1_level;

        _OTHER._FLAG1._NO_CUSTOM = uinfo._FLAG1_CUSTOM._NO_CUSTOM;
        _OTHER._FLAG1._NO_NECKLACE = uinfo._FLAG1_CUSTOM._NO_NECKLACE;
        _OTHER._FLAG1._NO_EARRING1 = uinfo._FLAG1_CUSTOM._NO_EARRING1;
        _OTHER._FLAG1._NO_EARRING2 = uinfo._FLAG1_CUSTOM._NO_EARRING2;
        _OTHER._FLAG1._NO_RING1 = uinfo._FLAG1_CUSTOM._NO_RING1;
        _OTHER._FLAG1._NO_RING2 = uinfo._FLAG1_CUSTOM._NO_RING2;
        // Same flag rule as the player load: Flag1 keeps only _AP_CR and Flag2 only _AP_DP, with
        // the other field set to 0.
        _OTHER._FLAG1._AP_CR = uinfo._FLAG1_STAT._AP_CR;
        _OTHER._FLAG1._AP_DP = 0;

        // 깃발2
        _OTHER._HAS_FLAG2 = uinfo.has_flag2;
        _OTHER._FLAG2_LEVEL = uinfo.flag2_level;

        _OTHER._FLAG2._NO_CUSTOM = uinfo._FLAG2_CUSTOM._NO_CUSTOM;
        _OTHER._FLAG2._NO_NECKLACE = uinfo._FLAG2_CUSTOM._NO_NECKLACE;
        _OTHER._FLAG2._NO_EARRING1 = uinfo._FLAG2_CUSTOM._NO_EARRING1;
        _OTHER._FLAG2._NO_EARRING2 = uinfo._FLAG2_CUSTOM._NO_EARRING2;
        _OTHER._FLAG2._NO_RING1 = uinfo._FLAG2_CUSTOM._NO_RING1;
        _OTHER._FLAG2._NO_RING2 = uinfo._FLAG2_CUSTOM._NO_RING2;
        _OTHER._FLAG2._AP_CR = 0;
        _OTHER._FLAG2._AP_DP = uinfo._FLAG2_STAT._AP_DP;

        // 메달
        for (int n = 0; n < _MEDAL_MAXSIZE; n++)
        {
            // Writes into the player's own medal arrays rather than arrays on _OTHER, so the
            // opponent counts sit on the same entries whose own counts the full load sets. The row
            // order 0, 1, 2 and the tier count constants match the player load.
            _MEDAL_BRONZE[n].setOtherHaveCount(uinfo.medal[0, n], _MEDAL_BRONZE_MAXCOUNT);
            _MEDAL_SILVER[n].setOtherHaveCount(uinfo.medal[1, n], _MEDAL_SILVER_MAXCOUNT);
            _MEDAL_GOLD[n].setOtherHaveCount(uinfo.medal[2, n], _MEDAL_GOLD_MAXCOUNT);
        }
    }


    /// <summary>
    /// Public entry point for the _RUNTIME reset. UINFOtoLocalDB calls it between the achievement
    /// and attendance steps, and it can also be called on its own.
    /// </summary>
    public void InitDailyMissionData()
    {
        _RUNTIME.Initialize();
    }


    /// <summary>
    /// Lightweight update of the three currency totals only. Every other field, including _SCORE
    /// and the runtime _*_INST and _*_PAY values, keeps its current value.
    /// </summary>
    public void REFRESHASSETtoLocalDB(REFRESHASSET info)
    {
        _MINERAL = info.mineral;
        _GAS = info.gas;
        _MAGAZINE = info.magazine;
    }


    /// <summary>
    /// Single setter for _UNAME within this class, also used by UINFOtoLocalDB; it stores the
    /// string exactly as given.
    /// </summary>
    public void SetUname(string uname)
    {
        _UNAME = uname;
    }
}
