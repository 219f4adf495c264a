using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>A level scene played as a user plays it: mouse, clicks, keys and contacts.</summary>
public abstract class MatchTest : GameTest
{
    /// <summary>Loads the level and waits until the countdown has freed the paddles.</summary>
    protected static void Play(int level)
    {
        Host.Load($"Level_{level}_Scene");
        Wait(4.6f);
    }

    protected static Jugador Player => Get<Jugador>("Jugador");
    protected static Enemigo Enemy => Get<Enemigo>("Enemigo");
    protected static Rigidbody2D Puck => Get<Rigidbody2D>("Disco");

    protected static bool Touch(GameObject a, GameObject b) => Host.BeginContact(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>());
    protected static void Part(GameObject a, GameObject b) => Host.EndContact(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>());

    /// <summary>The puck enters a goal and leaves it again.</summary>
    protected static void Goal(string goal, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Assert.True(Touch(Find("Disco"), Find(goal)));
            Frame();
            Part(Find("Disco"), Find(goal));
            Frame();
        }
    }

    /// <summary>Puts one of PowerUpsManager's power-ups on the table, as its spawner does.</summary>
    protected static GameObject Spawn(string name, float x, float y)
    {
        GameObject prefab = PowerUpsManager.Instance.listaPowerUps.First(p => p.name == name);
        return Object.Instantiate(prefab, new Vector2(x, y), Quaternion.identity);
    }

    /// <summary>Spawns a power-up on the character's half and lets the character take it.</summary>
    protected static GameObject Pick(string name, Character who)
    {
        GameObject p = Spawn(name, 0, who is Jugador ? -3 : 3);
        Wait(0.5f);
        Assert.True(Touch(who.gameObject, p));
        Frame();
        return p;
    }

    /// <summary>
    /// The player fires a slot by its key, read in the frame's Update, so what it makes starts a
    /// frame later; the enemy by the call its power-up states make.
    /// </summary>
    protected static void Use(Character who, int slot = 0)
    {
        if (who is Jugador) { Host.Key((slot + 1).ToString()); Frame(); }
        else ((Enemigo)who).LanzarPowerUp(slot);
        Frame();
    }

    protected static Transform Under(string parent, string child) => Find(parent).transform.Find(child);

    /// <summary>Level 5 after the player's first round win, once the second round has started.</summary>
    protected static void PlayBossSecondStage()
    {
        Play(5);
        Goal("P1", 12);
        Wait(13.6f);
    }

    protected static T Field<T>(object target, string name)
    {
        for (System.Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(target);
        }
        throw new KeyNotFoundException(name);
    }

    /// <summary>The triggers set on the round banners now on screen.</summary>
    protected static IEnumerable<string> Banners()
    {
        Transform canvas = Find("CanvasPrincipal").transform;
        return Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild).Where(t => t.name == "Sandia(Clone)")
            .SelectMany(t => new[] { "round1", "round2", "roundFinal", "ganaste", "perdiste" }.Where(t.Find("sandia").GetComponent<Animator>().GetBool));
    }

    protected static PowerUpPadre SlotContent(string slot) => Find(slot).transform.childCount == 0 ? null : Find(slot).GetComponentInChildren<PowerUpPadre>();

    protected static void Near(Vector2 expected, Vector2 actual, float tolerance = 0.01f)
    {
        Assert.True(Vector2.Distance(expected, actual) <= tolerance, $"expected {expected}, was {actual}");
    }
}
