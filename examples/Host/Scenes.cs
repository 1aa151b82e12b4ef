// Does Unity's part for the game's scenes: a builder per scene (Intro, Main, Arena) creates the scene's
// objects with their components. Fields are left to the blank rule, but for the few values a scene sets:
// tags, skill and alarm types, GameManager._SKILLS and the references between the scene's own objects.
using System;
using System.Linq;
using System.Reflection;
using DoozyUI;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Registers the builders, wires DoozyUI's game events to MyEvent and loads Intro.</summary>
    public static void Start()
    {
        Engine.RegisterScene("Intro", BuildIntro);
        Engine.RegisterScene("Main", BuildMain);
        Engine.RegisterScene("Arena", BuildArena);
        UIManager.GameEvent += value =>
        {
            MyEvent myEvent = UnityEngine.Object.FindObjectOfType<MyEvent>();
            if (myEvent != null)
            {
                myEvent.OnMyEvent(value);
            }
        };
        Engine.LoadScene("Intro");
    }

    public static void BuildIntro()
    {
        LocalDB localDB = Add<LocalDB>("LocalDB", "LocalDB");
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
        gameManager._SKILLS = Enumerable.Range(0, 6).Select(i =>
        {
            Skill skill = Add<Skill>("Skill");
            skill._SKILL_TYPE = (SkillType)i;
            return skill;
        }).ToArray();
        Add<SkillEnergyBar>("SkillEnergyBar");
        Add<Skill5>("Skill5");
        Add<Click>("Click");
    }

    public static void BuildArena()
    {
        Add<ArenaManager>("ArenaManager");
        Add<Click>("Click");
    }

    /// <summary>
    /// A scene object with its component. A field that holds one of the game's lists (a type named
    /// "...List") gets a live child, as the scene held the list under its screen.
    /// </summary>
    public static T Add<T>(string name, string tag = null, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (tag != null)
        {
            go.tag = tag;
        }
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        T component = go.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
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
