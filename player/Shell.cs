using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part from typed commands, one a line: it runs frames at 50 a second, moves
/// the mouse, presses keys and the buttons that are shown, begins and ends contacts, gives bodies
/// the velocity of a hit, and shows objects and the cursor. A name with
/// spaces goes in double quotes where a command takes two paths.
/// </summary>
public static class Shell
{
    public const float FrameTime = 0.02f;

    public static void Run(TextReader input)
    {
        string line;
        while (!Host.Quitting && (line = input.ReadLine()) != null)
        {
            List<string> words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)")
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
            if (words.Count == 0 || words[0].StartsWith("#")) continue;
            if (words[0] == "quit") break;
            try
            {
                Execute(words[0], words.Skip(1).ToList());
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        if (Host.Quitting) Console.WriteLine("quit");
    }

    /// <summary>Runs frames for the given seconds of game time, or until the game quits.</summary>
    public static void Wait(float seconds)
    {
        int frames = (int)Math.Round(seconds / FrameTime);
        for (int i = 0; i < frames && !Host.Quitting; i++) Host.Frame(FrameTime);
    }

    private static void Execute(string command, List<string> args)
    {
        string path = string.Join(" ", args);
        switch (command)
        {
            case "wait": Wait(float.Parse(args[0])); break;
            case "mouse": Host.MouseAt(new Vector2(float.Parse(args[0]), float.Parse(args[1]))); break;
            case "click": Host.Click(args[0] == "right" ? 1 : 0); Host.Frame(FrameTime); break;
            case "key": Host.Key(args[0]); Host.Frame(FrameTime); break;
            case "hold": Host.Hold(args[0]); break;
            case "release": Host.Release(args[0]); break;
            case "press": Press(path); break;
            case "hover": Mouse(Find(path), true); break;
            case "leave": Mouse(Find(path), false); break;
            case "touch":
                if (!Host.BeginContact(Find(args[0]).GetComponent<Collider2D>(), Find(args[1]).GetComponent<Collider2D>())) Console.WriteLine("no contact");
                break;
            case "part": Host.EndContact(Find(args[0]).GetComponent<Collider2D>(), Find(args[1]).GetComponent<Collider2D>()); break;
            case "push": Push(Find(args[0]), new Vector2(float.Parse(args[1]), float.Parse(args[2]))); break;
            case "state": State(Find(args[0]), args[1], args[2] == "enter"); break;
            case "show": Console.WriteLine(Show(Find(path))); break;
            case "cursor": Console.WriteLine($"cursor texture={Format(Cursor.texture)} visible={Cursor.visible}"); break;
            default: throw new ArgumentException("unknown command " + command);
        }
    }

    /// <summary>Clicks the UI Button on the object, as a user's click does: only a Button that is shown.</summary>
    public static void Press(string path)
    {
        GameObject go = Find(path);
        Button button = go.GetComponent<Button>() ?? throw new ArgumentException("no Button on " + path);
        if (Shown(go, button)) button.onClick.Invoke();
    }

    /// <summary>A user can reach only what is shown: an active object, and an enabled Button.</summary>
    private static bool Shown(GameObject go, Behaviour behaviour = null)
    {
        bool shown = go.activeInHierarchy && (behaviour == null || behaviour.enabled);
        if (!shown) Console.WriteLine("not shown: " + go.name);
        return shown;
    }

    /// <summary>The mouse enters or leaves the object, when it is shown.</summary>
    private static void Mouse(GameObject go, bool enter)
    {
        if (!Shown(go)) return;
        if (enter) Host.MouseEnter(go);
        else Host.MouseExit(go);
    }

    /// <summary>Gives the body the velocity that a hit or a bounce would, as the physics engine does.</summary>
    private static void Push(GameObject go, Vector2 velocity)
    {
        Rigidbody2D body = go.GetComponent<Rigidbody2D>() ?? throw new ArgumentException("no Rigidbody2D on " + go.name);
        body.velocity = velocity;
    }

    /// <summary>Its animator enters or leaves a state that carries the named behaviour.</summary>
    public static void State(GameObject go, string behaviour, bool enter)
    {
        Animator animator = go.GetComponent<Animator>() ?? go.GetComponentInChildren<Animator>();
        Type type = typeof(Character).Assembly.GetType(behaviour) ?? throw new ArgumentException("no behaviour " + behaviour);
        StateMachineBehaviour b = (StateMachineBehaviour)Activator.CreateInstance(type);
        if (enter) Host.EnterState(animator, b);
        else Host.ExitState(animator, b);
    }

    /// <summary>
    /// Name/Child/...: the first name is looked for anywhere in the scene, active or not, the rest
    /// among the children.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        Transform found = Host.Roots.Select(r => Search(r.transform, names[0])).FirstOrDefault(t => t != null);
        for (int i = 1; found != null && i < names.Length; i++) found = found.Find(names[i]);
        return found != null ? found.gameObject : throw new ArgumentException("no object " + path);
    }

    private static Transform Search(Transform t, string name)
    {
        if (t.name == name) return t;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform found = Search(t.GetChild(i), name);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>
    /// The object's active state, position, local rotation and scale, its children, and each
    /// component's fields (a behaviour's enabled first).
    /// </summary>
    public static string Show(GameObject go)
    {
        Transform transform = go.transform;
        string size = transform is RectTransform rect ? $" size={rect.sizeDelta}" : "";
        List<string> lines = new List<string>
        {
            $"{go.name} active={go.activeSelf} position={transform.position} rotation={transform.localEulerAngles} scale={transform.localScale}{size}",
            "  children: [" + string.Join(", ", Enumerable.Range(0, transform.childCount).Select(i => transform.GetChild(i).name)) + "]"
        };
        foreach (Component c in go.GetComponents<Component>().Skip(1))
        {
            List<string> values = new List<string>();
            if (c is Behaviour behaviour) values.Add("enabled=" + behaviour.enabled);
            for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    values.Add(Regex.Replace(f.Name, "<(.*)>k__BackingField", "$1") + "=" + Format(f.GetValue(c)));
                }
            }
            if (c is AudioSource source) values.Add("isPlaying=" + source.isPlaying);
            lines.Add("  " + c.GetType().Name + ": " + string.Join(", ", values));
        }
        return string.Join(Environment.NewLine, lines);
    }

    private static string Format(object value)
    {
        switch (value)
        {
            case null: return "null";
            case UnityEngine.Object o: return o ? o.name : "null";
            case string s: return s;
            case IDictionary d: return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + d[k])) + "}";
            case IEnumerable list: return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
            default: return value.ToString();
        }
    }
}
