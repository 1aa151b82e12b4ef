// The player's typed commands for the host (shared/DESIGN.md, The start):
//   tap | key KEY | wait S | call OBJECT METHOD [ARG…] | type OBJECT TEXT | press TEXT | show [OBJECT] | quit
//   pause | resume (the app goes to the background and comes back: OnApplicationPause)
// OBJECT is a live object's name ("name#2" picks the second of that name, "(Clone)" may be left off) or
// the name of a component type on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using DoozyUI;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    private static readonly Queue<string> pending = new Queue<string>();
    private static float waitUntil;

    public static bool Finished { get; private set; }

    public static void Queue(string line)
    {
        lock (pending)
        {
            pending.Enqueue(line);
        }
    }

    /// <summary>Runs the queued commands, up to a pending wait.</summary>
    public static void RunPending()
    {
        while (Time.time >= waitUntil)
        {
            string line;
            lock (pending)
            {
                if (pending.Count == 0)
                {
                    return;
                }
                line = pending.Dequeue();
            }
            try
            {
                Console.WriteLine(Execute(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message);
            }
        }
    }

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return string.Empty;
        }
        switch (words[0])
        {
            case "tap":
                Input.Tap();
                return "> tap";
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                return "> key " + words[1];
            case "pause":
            case "resume":
                Engine.Pause(words[0] == "pause");
                return "> " + words[0];
            case "wait":
                waitUntil = Time.time + float.Parse(words[1], CultureInfo.InvariantCulture);
                return "> wait " + words[1];
            case "call":
                return "> " + Call(words[1], words[2], words.Skip(3).ToArray());
            case "type":
                InputField field = Find(words[1]).GetComponentInChildren<InputField>();
                if (field == null)
                {
                    // A text box read as a Text (the help screen's report).
                    Component<Text>(words[1]).text = string.Join(" ", words.Skip(2));
                    return "> typed";
                }
                field.text = string.Join(" ", words.Skip(2));
                return "> typed";
            case "press":
                string text = string.Join(" ", words.Skip(1));
                return UIManager.PressButton(text) ? "> pressed " + text : "> no button " + text;
            case "show":
                return Show(words.Length > 1 ? Find(words[1]) : null);
            case "quit":
                Finished = true;
                return "> bye";
            default:
                return "> unknown command " + words[0];
        }
    }

    /// <summary>Finds a live object by name, name#n, name without "(Clone)", or the type of a component on it.</summary>
    public static GameObject Find(string spec)
    {
        int index = 1;
        int hash = spec.LastIndexOf('#');
        if (hash > 0)
        {
            index = int.Parse(spec.Substring(hash + 1));
            spec = spec.Substring(0, hash);
        }
        List<GameObject> all = Engine.LiveObjects().ToList();
        List<GameObject> found = all.Where(g => g.name == spec || g.name == spec + "(Clone)").ToList();
        if (found.Count == 0)
        {
            found = all.Where(g => g.GetComponents<Component>().Any(c => c.GetType().Name == spec)).ToList();
        }
        if (found.Count < index)
        {
            throw new ArgumentException("no object " + spec + (index > 1 ? "#" + index : string.Empty));
        }
        return found[index - 1];
    }

    private static T Component<T>(string spec) where T : Component
    {
        T c = Find(spec).GetComponent<T>();
        if (c == null)
        {
            throw new ArgumentException(spec + " has no " + typeof(T).Name);
        }
        return c;
    }

    public static string Call(string objectSpec, string method, string[] args)
    {
        GameObject go = Find(objectSpec);
        foreach (Component c in go.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m != null)
            {
                object[] values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
                object result = m.Invoke(c, values);
                return "called " + c.GetType().Name + "." + method + (result != null ? " = " + result : string.Empty);
            }
        }
        throw new ArgumentException(objectSpec + " has no public method " + method + " taking " + args.Length);
    }

    private static object Convert(string value, Type type)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, value);
        }
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The texts and lit red dots under an object (or the whole scene), the open notification and the shown UI elements.</summary>
    public static string Show(GameObject root)
    {
        StringBuilder sb = new StringBuilder();
        IEnumerable<GameObject> roots = root != null ? new[] { root } : Engine.LiveObjects().Where(g => g.transform.parent == null);
        foreach (GameObject r in roots)
        {
            foreach (Text t in r.GetComponentsInChildren<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
            {
                sb.AppendLine("  " + Path(t.transform) + ": " + t.text);
            }
            // The lit red dots: the Btn*Status objects' _ALARM blanks that their Update switched on.
            foreach (Transform dot in r.GetComponentsInChildren<Transform>().Where(d => d.name == "_ALARM" && d.gameObject.activeSelf))
            {
                sb.AppendLine("  " + Path(dot) + ": on");
            }
        }
        if (UIManager.Current != null)
        {
            sb.AppendLine("  notification " + UIManager.Current);
        }
        if (UIManager.VisibleElements.Count > 0)
        {
            sb.AppendLine("  shown " + string.Join(", ", UIManager.VisibleElements));
        }
        return "> show (scene " + Engine.CurrentScene + ")\n" + sb.ToString().TrimEnd();
    }

    private static string Path(Transform t)
    {
        return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
    }
}
