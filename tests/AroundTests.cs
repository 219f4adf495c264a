/*
 * Drives level scenes and the Pruebas scene through the MatchTest helpers and checks the life
 * around the table: almiqui crossings, dragonflies, the birds and the frog, coconuts on a goal,
 * perspective scaling, trails, the small helper scripts and the animator state behaviours that
 * reset parameters. Each test loads a scene, advances simulated time with Wait and Frame, and then
 * reads positions, animator parameters, audio state and private fields read by reflection. Timing
 * checks place an event between two waits, so the event must happen inside that narrow window.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The life around the table, the visual and sound helpers, the animator callbacks.</summary>
public class AroundTests : MatchTest
{
    /// <summary>The songs play while the hit lasts and, once over, are not started again.</summary>
    private static void PlaysThrough(AudioSource[] songs)
    {
        Assert.All(songs, s => Assert.True(s.isPlaying));
        // Stopping each source by hand stands in for the clip ending. One frame then lets any
        // Update restart it, and the last assertion rules that out.
        foreach (AudioSource s in songs) s.Stop();
        Frame();
        Assert.DoesNotContain(songs, s => s.isPlaying);
    }

    /// <summary>
    /// Only the Untagged and almiqui tags are searched, so a clone carrying another tag is missed.
    /// Names must match exactly, and the list lets callers count matches or take the Single one.
    /// </summary>
    private static List<GameObject> Named(string name) => GameObject.FindGameObjectsWithTag("Untagged").Concat(GameObject.FindGameObjectsWithTag("almiqui")).Where(g => g.name == name).ToList();

    [Fact]
    public void Ambient_AlmiquiDragonflyBirdsFrogAndCoconuts()
    {
        Host.Load("Level_1_Scene");
        Frame();
        // The crossing delay comes from the private timeAlmiqui field after one frame, and the
        // later waits are all timed from it. The scene must pick it between 15 and 30 seconds.
        float delay = Field<float>(AlmiquiIn.Instance, "timeAlmiqui");
        Assert.InRange(delay, 15f, 30f);
        Wait(2.1f);
        Animator dragonfly = Named("Libelula(Clone)").Single().GetComponent<Animator>();
        // Exactly one of the two integers L1 and L2 is set, so their sum is 1 whichever one the
        // dragonfly chose.
        Assert.Equal(1, dragonfly.GetInteger("L1") + dragonfly.GetInteger("L2"));
        // The waits bracket the crossing. The 2.1 s already waited plus delay − 2.2 puts the clock
        // 0.1 s before the delay, with no almiqui yet, and 0.2 s more lands 0.1 s after it. With a
        // delay of 20, the checks fall at 19.9 s and 20.1 s.
        Wait(delay - 2.2f);
        Assert.Empty(Named("almiqui(Clone)"));
        Wait(0.2f);
        GameObject almiqui = Named("almiqui(Clone)").Single();
        Vector2 start = almiqui.transform.position;
        Assert.InRange(start.x, -12f, -11f);
        Assert.Equal(-7.8f, start.y, 3);
        Wait(1f);
        // One second after the start the x has grown by 5, so it walks right at 5 units a second.
        Assert.Equal(start.x + 5, almiqui.transform.position.x, 2);
        Assert.True(Touch(almiqui, Find("AlmiquiOut")));
        Frame();
        // Touching AlmiquiOut must destroy the clone within a frame, and Unity's bool conversion
        // of a destroyed object makes this assertion pass.
        Assert.False(almiqui);
        // The next crossing is timed from the exit with the same delay and the same 0.1 s bracket
        // on either side.
        Wait(delay - 0.1f);
        Assert.Empty(Named("almiqui(Clone)"));
        Wait(0.2f);
        Assert.Single(Named("almiqui(Clone)"));


        // Contact with HitEvenGreen sets the green bird's and the frog's bools and plays all their
        // sources, while the red bird stays off. Part ends each contact so the next Touch is a
        // fresh begin.
        Assert.True(Touch(Find("Disco"), Find("HitEvenGreen")));
        Frame();
        Assert.True(Get<Animator>("GreenBird").GetBool("OnGreenBird") && Get<Animator>("Rana").GetBool("OnGreenFrog"));
        PlaysThrough(Find("GreenBird").GetComponents<AudioSource>().Append(Get<AudioSource>("Rana")).ToArray());
        Assert.False(Get<Animator>("RedBird").GetBool("OnRedBird"));
        Part(Find("Disco"), Find("HitEvenGreen"));
        Assert.True(Touch(Find("Disco"), Find("HitEvenRed")));
        Frame();
        // Moving to HitEvenRed clears both green flags and sets the red one, so only one colour is
        // on at a time.
        Assert.False(Get<Animator>("GreenBird").GetBool("OnGreenBird") || Get<Animator>("Rana").GetBool("OnGreenFrog"));
        Assert.True(Get<Animator>("RedBird").GetBool("OnRedBird"));
        PlaysThrough(Find("RedBird").GetComponents<AudioSource>());
        Part(Find("Disco"), Find("HitEvenRed"));

        // A goal in P1 launches the four coconuts under P1/cocos with nonzero speed and each
        // component within 15, while the coconuts under P2 stay still.
        Goal("P1");
        Rigidbody2D[] coconuts = Find("P1/cocos").GetComponentsInChildren<Rigidbody2D>();
        Assert.Equal(4, coconuts.Length);
        Assert.All(coconuts, c => Assert.True(c.velocity.magnitude > 0 && Mathf.Abs(c.velocity.x) <= 15 && Mathf.Abs(c.velocity.y) <= 15));
        Assert.All(Find("P2/cocos").GetComponentsInChildren<Rigidbody2D>(), c => Assert.Equal(Vector2.zero, c.velocity));
    }

    [Fact]
    public void Helpers_InTheTestSceneFollowScrollIgnoreJoinAndSound()
    {
        Host.Load("Pruebas");
        Frame();
        // In Pruebas, every SoundBoom source plays from the first frame, and the IC,
        // IgnoreCollision and Join pairs report no contact.
        Assert.True(Find("SoundBoom").GetComponents<AudioSource>().All(s => s.isPlaying));
        Assert.True(Get<AudioSource>("SoundBoom1").isPlaying);
        Assert.False(Touch(Find("IC"), Find("ICOther")));
        Assert.False(Touch(Find("IgnoreCollision"), Find("IgnoreOther")));
        Assert.False(Touch(Find("Join"), Find("Water")));

        // Holding d for 2 s moves 'move' to x 10 and the camera follows to (10, 1). The parallax
        // pieces end at different local x values, 5, 9 and 1, and the parallax root sits at local
        // y 0.5.
        Host.Hold("d");
        Wait(2f);
        Host.Release("d");
        Frame();
        Assert.Equal(10f, Find("move").transform.position.x, 3);
        Near(new Vector2(10, 1), Find("Main Camera").transform.position);
        Assert.Equal(new[] { 5f, 9f, 1f }, Enumerable.Range(0, 3).Select(i => (float)System.Math.Round(Find("piece" + i).transform.localPosition.x, 3)));
        Assert.Equal(0.5f, Find("Parallax").transform.localPosition.y, 3);

        // Touching Player reparents Join under Father at (2, 2, 0).
        Assert.True(Touch(Find("Join"), Find("Player")));
        Assert.Equal("Father", Find("Join").transform.parent.name);
        Assert.Equal(new Vector3(2, 2, 0), Find("Join").transform.position);
    }

    [Fact]
    public void Helpers_AroundTheTableTrailScaleIgnoreAndLastTheirTime()
    {
        Host.Load("Level_4_Scene");
        // The banner is grabbed 2.1 s in, is alive at 4.9 s and is destroyed by 5.1 s, so its life
        // ends inside that 0.2 s window.
        Wait(2.1f);
        GameObject banner = Find("CanvasPrincipal/Sandia(Clone)");
        Wait(2.8f);
        Assert.True(banner);
        Wait(0.2f);
        Assert.False(banner);

        Find("Disco").transform.position = new Vector2(0, -7);
        Frame();
        // Level 4 scales the puck the same way as level 1: at y −7 its scale is 0.45.
        Assert.Equal(0.45f, Find("Disco").transform.localScale.x, 3);

        // An almiqui made from the singleton's prefab field ignores both paddles and two of the
        // three Hockey Border colliders; only border[0] reports contact. A coconut also does not
        // touch its parent's collider.
        GameObject almiqui = Object.Instantiate(Field<GameObject>(AlmiquiIn.Instance, "almiqui"));
        Collider2D[] border = Find("Hockey Border").GetComponents<Collider2D>();
        Collider2D body = almiqui.GetComponent<Collider2D>();
        Assert.False(Touch(almiqui, Find("Jugador")) || Touch(almiqui, Find("Disco")));
        Assert.False(Host.BeginContact(body, border[1]) || Host.BeginContact(body, border[2]));
        Assert.True(Host.BeginContact(body, border[0]));
        Assert.False(Touch(Find("P1/cocos/cokito"), Find("P1/cocos")));

        Wait(2f);
        Pick("DiscoClonePW", Player);
        Pick("Coletazo", Player);
        Find("Disco").transform.position = new Vector2(0, -2);
        // The disc clone made by firing slot 0 must not touch fondo17.
        Use(Player);
        Assert.False(Touch(GameObject.FindGameObjectWithTag("DiscoClone"), Find("fondo17")));
        Wait(6.2f);
        // After 6.2 s, slot 1 (Coletazo) is fired. The tail's collider stays off with the puck at
        // y −2, turns on at y 1, and stays on when the puck goes back to y −1.
        Use(Player, 1);
        Frame();
        Collider2D tail = Under("GameZone", "ColetazoLianFX(Clone)").GetComponent<Collider2D>();
        Assert.False(tail.enabled);
        Find("Disco").transform.position = new Vector2(0, 1);
        Frame();
        Assert.True(tail.enabled);
        Find("Disco").transform.position = new Vector2(0, -1);
        Frame();
        Assert.True(tail.enabled);

        Host.MouseAt(new Vector2(0, -5));
        Wait(0.1f);
        ScriptTrailPlayer trail = Get<ScriptTrailPlayer>("Jugador");
        while (trail.conter > 0.05f) Frame();
        Host.Click(0);
        Frame();
        Assert.True(Get<TrailRenderer>("Jugador").enabled);
        Wait(1.8f);
        Assert.True(Get<TrailRenderer>("Jugador").enabled);
        Wait(0.2f);
        Assert.False(Get<TrailRenderer>("Jugador").enabled);

        // Putting the enemy in HitState switches its trail on within a frame.
        Enemy.CambiarEstado(new HitState());
        Frame();
        Assert.True(Get<TrailRenderer>("Enemigo").enabled);
    }

    [Fact]
    public void AnimatorStates_LeavingOrEnteringAStateResetsItsParameters()
    {
        PlayBossSecondStage();
        Animator claw = Get<Animator>("Jugador");
        // For each tenaza behaviour the parameter is set to 1 and survives entering the state,
        // then reads 0 after leaving it, so the reset happens on exit.
        foreach (var (behaviour, parameter) in new[] { ("OpenTenazaBehavior", "pwTenazaOpen"), ("CloseTenazaBehavior", "pwTenazaClose"), ("IdleTenazaBehaviour", "pwTenazaIdle") })
        {
            claw.SetInteger(parameter, 1);
            Shell.State(Find("Jugador"), behaviour, true);
            Assert.Equal(1, claw.GetInteger(parameter));
            Shell.State(Find("Jugador"), behaviour, false);
            Assert.Equal(0, claw.GetInteger(parameter));
        }

        Pick("Stunear", Player);
        Use(Player);
        Animator puck = Get<Animator>("Disco");
        // Entering discoStoneBehaviour zeroes toStone and idle. After 5 s toIdle is 1, and
        // entering discoIdleBehaviour then clears toStone and toIdle and sets idle to 1.
        Shell.State(Find("Disco"), "discoStoneBehaviour", true);
        Assert.Equal((0, 0), (puck.GetInteger("toStone"), puck.GetInteger("idle")));
        Wait(5f);
        Assert.Equal(1, puck.GetInteger("toIdle"));
        Shell.State(Find("Disco"), "discoIdleBehaviour", true);
        Assert.Equal((0, 0, 1), (puck.GetInteger("toStone"), puck.GetInteger("toIdle"), puck.GetInteger("idle")));

        Pick("OlaPW", Enemy);
        Use(Enemy);
        Animator water = Under("GameZone", "aguaTiburonFX(Clone)").GetComponent<Animator>();
        water.SetInteger("origin", 1);
        // The wave effect's forward reads 1 here, and entering aguaEntradaBehaviour zeroes both
        // forward and origin.
        Assert.Equal(1, water.GetInteger("forward"));
        Shell.State(water.gameObject, "aguaEntradaBehaviour", true);
        Assert.Equal((0, 0), (water.GetInteger("forward"), water.GetInteger("origin")));
    }

    [Fact]
    public void Almiqui_OnlyOneCrossingIsScheduledAtATime()
    {
        Host.Load("Level_1_Scene");
        // 31 s is past the 30 s upper bound on the delay, so each wait covers a crossing. A single
        // clone both times shows that crossings do not stack.
        Wait(31f);
        Assert.Single(Named("almiqui(Clone)"));
        Wait(31f);
        Assert.Single(Named("almiqui(Clone)"));
    }

    [Fact]
    public void Dragonflies_ComeEveryThreeHundredFrames()
    {
        Host.Load("Level_1_Scene");
        List<int> born = new List<int>();
        HashSet<GameObject> seen = new HashSet<GameObject>();
        for (int frame = 1; frame <= 700; frame++)
        {
            Frame();
            // seen.Add is true only for a clone not met before, so a frame is recorded once, when
            // a new dragonfly appears. The expected frames, 51, 351 and 651, are 300 apart.
            if (Named("Libelula(Clone)").Any(seen.Add)) born.Add(frame);
        }
        Assert.Equal(new[] { 51, 351, 651 }, born);
    }

    [Fact]
    public void Perspective_ScalesEachPieceByItsHeight()
    {
        Host.Load("Level_1_Scene");
        Frame();
        // At y −7, 0 and 7 the puck's x scale runs 0.45, 0.375 and 0.3, and the paddle's y scale
        // runs 0.4, 0.325 and 0.25. Each falls 0.075 per 7 units of height, and the paddle always
        // stays 0.05 below the puck.
        foreach (var (y, puck, paddle) in new[] { (-7f, 0.45f, 0.4f), (0f, 0.375f, 0.325f), (7f, 0.3f, 0.25f) })
        {
            Find("Disco").transform.position = new Vector2(0, y);
            Find("Jugador").transform.position = new Vector2(0, y);
            Frame();
            Assert.Equal(puck, Find("Disco").transform.localScale.x, 3);
            Assert.Equal(paddle, Find("Jugador").transform.localScale.y, 3);
        }
    }
}
