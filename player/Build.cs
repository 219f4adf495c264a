using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What a Unity scene file would hold, said in code: objects, prefabs, components and the values the
/// inspector would give their fields. Art and sound are blank placeholders.
/// </summary>
public static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        GameObject go = Host.Make(name, parent);
        return Setup(go, tag, active);
    }

    /// <summary>A UI object, whose transform is a RectTransform.</summary>
    public static GameObject UI(string name, GameObject parent = null, bool active = true)
    {
        return Setup(Host.Make(name, parent, true), null, active);
    }

    public static GameObject Prefab(string name, string tag = null)
    {
        return Setup(Host.Prefab(name), tag, true);
    }

    private static GameObject Setup(GameObject go, string tag, bool active)
    {
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    /// <summary>Adds a component and sets its fields from name/value pairs.</summary>
    public static T With<T>(this GameObject go, params object[] fields) where T : Component, new()
    {
        T component = go.Add<T>();
        Set(component, fields);
        return component;
    }

    public static T Set<T>(T target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2) Host.SetField(target, (string)fields[i], fields[i + 1]);
        return target;
    }

    public static GameObject At(this GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A Button whose click calls the named public methods of the given scripts, in order.</summary>
    public static Button Click(this GameObject go, params (object target, string method)[] calls)
    {
        Button button = go.GetComponent<Button>() ?? go.Add<Button>();
        foreach (var (target, method) in calls)
        {
            button.onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method));
        }
        return button;
    }

    public static Texture2D Texture(string name)
    {
        return new Texture2D { name = name };
    }

    public static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    public static Sprite Sprite(string name, float width = 1, float height = 1)
    {
        return new Sprite(name, width, height);
    }

    public static Collider2D Collider(this GameObject go, bool trigger = false, bool enabled = true)
    {
        Collider2D c = go.Add<Collider2D>();
        c.isTrigger = trigger;
        c.enabled = enabled;
        return c;
    }
}
