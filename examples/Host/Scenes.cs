// Does Unity's part for the game's scenes: a builder per scene (Intro, Main, Arena) creates the scene's
// objects with their components. Fields are left to the blank rule, but for the few values a scene sets:
// tags, skill and alarm types, GameManager._SKILLS and the references between the scene's own objects.
using System;
using System.Linq;
using System.Reflection;
using DoozyUI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the host's three scenes from code. Every object comes from Add or Live, and the only
/// values set here are tags, enum types, the skill array and references between objects built in
/// the same builder.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the builders, wires DoozyUI's game events to MyEvent and loads Intro.</summary>
    public static void Start()
    {
        // Each name is paired with the builder that creates that scene's objects; the
        // LoadScene("Intro") call below uses the first of these names.
        Engine.RegisterScene("Intro", BuildIntro);
        Engine.RegisterScene("Main", BuildMain);
        Engine.RegisterScene("Arena", BuildArena);
        // MyEvent is looked up on every event instead of being kept, so the handler reaches
        // whichever MyEvent is live at that moment; when there is none, the event is dropped
        // without error.
        UIManager.GameEvent += value =>
        {
            MyEvent myEvent = UnityEngine.Object.FindObjectOfType<MyEvent>();
            if (myEvent != null)
            {
                myEvent.OnMyEvent(value);
            }
        };
        // This comes last so that the builders are registered and the game event handler is wired
        // before any Intro object exists.
        Engine.LoadScene("Intro");
    }

    public static void BuildIntro()
    {
        // The second argument is the tag: Add<LocalDB>("LocalDB", "LocalDB") makes an object named
        // and tagged "LocalDB". Only the first three Intro objects get a tag.
        LocalDB localDB = Add<LocalDB>("LocalDB", "LocalDB");
        // Fills the LocalDB component from "Data/LocalDB" as soon as it is added, before the other
        // Intro objects are created.
        Resources.Fill(localDB, "Data/LocalDB");
        Add<HttpProcess>("HttpProcess", "HttpProcess");
        Add<IntroProgress>("IntroProgress", "IntroProgress");
        Add<IntroProcess>("IntroProcess");
        Add<MyEvent>("MyEvent");
        Add<InAppPurchaser>("InAppPurchaser");
        Add<UnityAds>("UnityAds");
    }

    public static void BuildMain()
    {
        GameManager gameManager = Add<GameManager>("GameManager");
        // Both containers are made with Live as children of GameManager's own object, so they are
        // RectTransforms under it.
        gameManager.RectTransform = Live("RectTransform", gameManager.transform);
        gameManager.MagazineRectTransform = Live("MagazineRectTransform", gameManager.transform);
        // Index i becomes (SkillType)i, so _SKILLS[(int)SkillType.AutoFire] is the skill of that
        // type, which is how Chest reads it. Each of the six objects is named "Skill", so
        // "Skill#3" finds the one at index 2.
        gameManager._SKILLS = Enumerable.Range(0, 6).Select(i =>
        {
            Skill skill = Add<Skill>("Skill");
            skill._SKILL_TYPE = (SkillType)i;
            return skill;
        }).ToArray();
        Add<SkillEnergyBar>("SkillEnergyBar");
        Add<Skill5>("Skill5");
        Add<Click>("Click");
        Add<UpgradeHero>("UpgradeHero");
        Add<UpgradeConsume>("UpgradeConsume");
        Add<UpgradeTarget>("UpgradeTarget");
        Add<UpgradeSkill>("UpgradeSkill");
        Add<PBTarget>("PBTarget");
        Add<PBMarine>("PBMarine");
        Add<PBMarine2>("PBMarine2");
        Add<PBTank>("PBTank");
        Add<PBWeapon>("PBWeapon");
        Add<PBBullet>("PBBullet");
        Add<PBGrenade>("PBGrenade");
        Add<PBCannonBall>("PBCannonBall");
        Add<PBDrone>("PBDrone");
        Add<PBFlag1>("PBFlag1");
        Add<PBFlag2>("PBFlag2");
        Add<StoreHero>("StoreHero");
        Add<StoreConsume>("StoreConsume");
        Add<StoreGas>("StoreGas");
        Add<StorePackage>("StorePackage");
        Add<EventEvent>("EventEvent");
        Add<MissionDaily>("MissionDaily");
        Add<MissionAchive>("MissionAchive");
        Add<EventAttend>("EventAttend");
        EventCoupon coupon = Add<EventCoupon>("EventCoupon");
        // The board is created as a child of the coupon object and has no tag; an Animator is
        // added to it after Add returns.
        coupon._COUPONBOARD = Add<CouponBoard>("CouponBoard", null, coupon.transform);
        coupon._COUPONBOARD.gameObject.AddComponent<Animator>();
        Add<MailMail>("MailMail");
        Add<MedalBronze>("MedalBronze");
        Add<MedalSilver>("MedalSilver");
        Add<MedalGold>("MedalGold");
        MedalLottery lottery = Add<MedalLottery>("MedalLottery");
        // Range(1, 3) gives 1, 2, 3, so the boards are "MedalBoard1" to "MedalBoard3", each tagged
        // with its own name and placed under the lottery; boards[0] is MedalBoard1.
        MedalBoard[] boards = Enumerable.Range(1, 3).Select(i => Add<MedalBoard>("MedalBoard" + i, "MedalBoard" + i, lottery.transform)).ToArray();
        foreach (MedalBoard board in boards)
        {
            board.gameObject.AddComponent<Animator>();
        }
        lottery._MEDALBOARD1 = boards[0];
        lottery._MEDALBOARD2 = boards[1];
        lottery._MEDALBOARD3 = boards[2];
        Add<RankPlayer>("RankPlayer");
        Add<RankArena>("RankArena");
        Add<PlayerMarine>("PlayerMarine");
        Add<PlayerMarine2>("PlayerMarine2");
        Add<PlayerTank>("PlayerTank");
        Add<PlayerDrone>("PlayerDrone");
        Add<PlayerFlag1>("PlayerFlag1");
        Add<PlayerFlag2>("PlayerFlag2");
        // Each pair makes one object for every value of the second type; BtnMissionStatus and
        // BtnMailStatus are paired with types whose names lack "Status".
        AddAlarms<BtnStatus, BtnStatusType>();
        AddAlarms<BtnUpgradeStatus, BtnUpgradeStatusType>();
        AddAlarms<BtnCustomStatus, BtnCustomStatusType>();
        AddAlarms<BtnStoreStatus, BtnStoreStatusType>();
        AddAlarms<BtnMissionStatus, BtnMissionType>();
        AddAlarms<BtnMailStatus, BtnMailType>();
        AddAlarms<BtnEventStatus, BtnEventStatusType>();
        AddAlarms<BtnMedalStatus, BtnMedalStatusType>();
        HelpSetting help = Add<HelpSetting>("HelpSetting");
        // The report box: the text the player types in (`type _CONTENTS ...`).
        help._CONTENTS = Add<Text>("_CONTENTS", null, help.transform);
        MixerController mixer = Add<MixerController>("MixerController");
        mixer.musicSlider = Add<Slider>("musicSlider", null, mixer.transform);
        // The slider runs from -80 to 0, and the value is passed unchanged to the listener.
        mixer.musicSlider.minValue = -80f;
        mixer.musicSlider.maxValue = 0f;
        // The listener is added after the range is set, so setting the range never reaches
        // SetMusicVolume.
        mixer.musicSlider.onValueChanged.AddListener(mixer.SetMusicVolume);
        mixer.sfxSlider = Add<Slider>("sfxSlider", null, mixer.transform);
        mixer.sfxSlider.minValue = -80f;
        mixer.sfxSlider.maxValue = 0f;
        mixer.sfxSlider.onValueChanged.AddListener(mixer.SetSfxVolume);
        Add<BTN>("BTN");
    }

    public static void BuildArena()
    {
        ArenaManager arena = Add<ArenaManager>("ArenaManager");
        // ArenaManager holds three containers under its own object; the two poles go one level
        // deeper, under arena.RectTransform.
        arena.RectTransform = Live("RectTransform", arena.transform);
        arena.MagazineRectTransform = Live("MagazineRectTransform", arena.transform);
        arena.OtherMagazineRectTransform = Live("OtherMagazineRectTransform", arena.transform);
        arena.Pole1 = Live("Pole1", arena.RectTransform);
        arena.Pole2 = Live("Pole2", arena.RectTransform);
        // The marines stand at the poles, facing each other across the field.
        arena.Pole1.localPosition = new Vector3(-300f, 0f, 0f);
        // With the poles at -300 and +300 in arena.RectTransform's space, they are 600 units
        // apart.
        arena.Pole2.localPosition = new Vector3(300f, 0f, 0f);
        arena.CountDownText = Add<CountDownText>("CountDownText", null, arena.transform);
        arena.CountDownText.gameObject.AddComponent<Animator>();
        // Each side's badge is a separate Bor under ArenaManager; the two differ only in their
        // object names and in which field holds them.
        arena._MYBOR = Add<Bor>("MyBor", null, arena.transform);
        arena._OTHERBOR = Add<Bor>("OtherBor", null, arena.transform);
        // The arena has its own Click object, separate from the one in Main.
        Add<Click>("Click");
    }

    /// <summary>A live container the scene holds (what is made under it runs).</summary>
    public static RectTransform Live(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        // Relies on the new object's transform being a RectTransform; if it is a plain Transform,
        // the cast throws InvalidCastException.
        return (RectTransform)go.transform;
    }

    /// <summary>One red-dot object of component T for each alarm type, named "T_Type".</summary>
    private static void AddAlarms<T, TType>() where T : MonoBehaviour
    {
        // Enum.GetValues returns the values ordered by their underlying number, and the object
        // name uses each value's name, for example "BtnStatus_" followed by the value name.
        foreach (TType type in Enum.GetValues(typeof(TType)))
        {
            T alarm = Add<T>(typeof(T).Name + "_" + type);
            // GetField returns null when T has no public instance field "_BTN_STATUS_TYPE", and
            // SetValue then throws, so every T passed in must declare that field with type TType.
            typeof(T).GetField("_BTN_STATUS_TYPE").SetValue(alarm, type);
        }
    }

    /// <summary>
    /// A scene object with its component. A field that holds one of the game's lists (a type named
    /// "...List") gets a live child, as the scene held the list under its screen.
    /// </summary>
    public static T Add<T>(string name, string tag = null, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        // Without a tag the object keeps the default tag given by new GameObject.
        if (tag != null)
        {
            go.tag = tag;
        }
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        T component = go.AddComponent<T>();
        // Only public instance fields are checked, including inherited ones; each matching field
        // gets a child of its own.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // For example, a public field of type PbMarineList would match, because that type is a
            // MonoBehaviour whose name ends in "List"; the child is named after the field, not the
            // type.
            if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) && f.FieldType.Name.EndsWith("List"))
            {
                GameObject child = new GameObject(f.Name);
                child.transform.SetParent(go.transform);
                f.SetValue(component, child.AddComponent(f.FieldType));
            }
        }
        return component;
    }
}
