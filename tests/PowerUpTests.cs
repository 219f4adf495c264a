/*
 * Covers each power-up for both sides. Each test plays a level, gives a power-up to a side with
 * Pick, fires it with Use, and checks the effect while it runs. It then waits just past the
 * expected end, usually 6.1 s or 5.1 s, and checks that everything is restored. Effects are found
 * as "(Clone)" children of the affected object, the goal or GameZone. Then the test repeats for
 * the other side, often after a new Play on another level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each power-up used by the player and by the enemy, while it runs and after.</summary>
public class PowerUpTests : MatchTest
{
    [Fact]
    public void Vida_HealsEachSideUpToFullWithAGlowThatGoes()
    {
        Play(1);
        // Two goals each way first give both sides health to recover.
        Goal("P2", 2);
        Goal("P1", 2);
        Pick("Vida", Player);
        Use(Player);
        // The health bar tracks the same value as Corazon.
        Assert.Equal(590, vida.Instance.Corazon);
        Assert.Equal(590, HealthBar2.Instance.Health);
        Assert.True(Under("Jugador", "PS_Healing(Clone)").GetComponent<AudioSource>().isPlaying);
        Wait(1.1f);
        Assert.Null(Under("Jugador", "PS_Healing(Clone)"));
        // Using a power-up empties slot 0.
        Assert.Null(Player.miListaPowerUp[0]);
        // The second and third heals come from slots 0 and 1, used 1.1 s apart. Together they end
        // at 690.
        Pick("Vida", Player);
        Pick("Vida", Player);
        Use(Player);
        Wait(1.1f);
        Use(Player, 1);
        Assert.Equal(690, vida.Instance.Corazon);

        Pick("Vida", Enemy);
        Use(Enemy);
        Assert.Equal(610, vidaPirates.Instance.CorazonPirates);
        Assert.Equal(610, HealthBarPirates.Instance.HealthPirates);
        Assert.True(Get<Animator>("astenio").GetBool("pwTrigger"));
        Assert.NotNull(Under("Enemigo", "PS_Healing(Clone)"));
        Wait(1.1f);
        Assert.Null(Under("Enemigo", "PS_Healing(Clone)"));
    }

    [Fact]
    public void Crecer_GrowsAndNarrowsEachSideThenRestoresIt()
    {
        Play(1);
        Limites before = Player.GetLimites();
        // The player's left and right limits are read as Transforms. Crecer moves each 1 unit
        // inward and raises Abajo by 1 and lowers Arriba by 1. The scale range changes from
        // 0.25–0.4 to 0.65–0.8.
        float left = Player.GetLimitesIzquierdo()[0].position.x, right = Player.GetLimitesDerecho()[1].position.x;
        EscalaBaseTrapecio scale = Get<EscalaBaseTrapecio>("Jugador");
        Pick("Crecer", Player);
        Use(Player);
        Assert.True(Player.IsBig);
        Assert.Equal((0.65f, 0.8f), (scale.min, scale.max));
        Assert.Equal((before.Abajo + 1, before.Arriba - 1), (Player.GetLimites().Abajo, Player.GetLimites().Arriba));
        Assert.Equal(left + 1, Player.GetLimitesIzquierdo()[0].position.x, 3);
        Assert.Equal(right - 1, Player.GetLimitesDerecho()[1].position.x, 3);
        Assert.NotNull(Under("Jugador", "Smoke(Clone)"));
        Assert.NotNull(Under("CircleJugadorFx1", "PWSelectedFX(Clone)"));
        // By 6.1 s every bound and limit is back to its first value. The smoke and the selection
        // glow are removed.
        Wait(6.1f);
        Assert.False(Player.IsBig);
        Assert.Equal((0.25f, 0.4f), (scale.min, scale.max));
        Assert.Equal(before, Player.GetLimites());
        Assert.Equal(left, Player.GetLimitesIzquierdo()[0].position.x, 3);
        Assert.Equal(right, Player.GetLimitesDerecho()[1].position.x, 3);
        Assert.Null(Under("Jugador", "Smoke(Clone)"));
        Assert.Null(Under("CircleJugadorFx1", "PWSelectedFX(Clone)"));

        Pick("Crecer", Enemy);
        Limites enemy = Enemy.GetLimites();
        Use(Enemy);
        Assert.True(Enemy.IsBig);
        // For the enemy, Abajo drops by 1, Izquierda rises by 1 and Derecha drops by 1.
        Assert.Equal((enemy.Abajo - 1, enemy.Izquierda + 1, enemy.Derecha - 1),
            (Enemy.GetLimites().Abajo, Enemy.GetLimites().Izquierda, Enemy.GetLimites().Derecha));
        Assert.NotNull(Under("Enemigo", "Smoke(Clone)"));
        Assert.NotNull(Under("CircleEnemigoFx1", "PWSelectedFX(Clone)"));
        Wait(6.1f);
        Assert.False(Enemy.IsBig);
        Assert.Equal((enemy.Abajo, enemy.Izquierda, enemy.Derecha),
            (Enemy.GetLimites().Abajo, Enemy.GetLimites().Izquierda, Enemy.GetLimites().Derecha));
        Assert.Null(Under("Enemigo", "Smoke(Clone)"));
    }

    [Fact]
    public void Lentitud_SlowsTheOpponentUntilItEnds()
    {
        Play(1);
        Pick("Lentitud", Player);
        Use(Player);
        // The enemy's top speed goes from 8 to 2. The slow sound starts between 0.4 s and 0.6 s.
        // Speed and effect are restored by 5.1 s.
        Assert.Equal(2f, Enemy.GetMaximaVelocidad());
        AudioSource slow = Under("Enemigo", "Slowly(Clone)").GetComponent<AudioSource>();
        Wait(0.4f);
        Assert.False(slow.isPlaying);
        Wait(0.2f);
        Assert.True(slow.isPlaying);
        Wait(4.5f);
        Assert.Equal(8f, Enemy.GetMaximaVelocidad());
        Assert.Null(Under("Enemigo", "Slowly(Clone)"));

        Pick("Lentitud", Enemy);
        // The mouse is set at (0, -5) before the enemy uses Lentitud. The player's lag becomes
        // 0.8. After the mouse moves to x = -3, the paddle is still between -2.5 and -0.1 after
        // 0.2 s. Lag returns to 0 when the effect ends.
        Host.MouseAt(new Vector2(0, -5));
        Wait(0.2f);
        Use(Enemy);
        Assert.Equal(0.8f, Player.lag);
        Assert.NotNull(Under("Jugador", "Slowly(Clone)"));
        Host.MouseAt(new Vector2(-3, -5));
        Wait(0.2f);
        Assert.InRange(Find("Jugador").transform.position.x, -2.5f, -0.1f);
        Wait(5f);
        Assert.Equal(0f, Player.lag);
        Assert.Null(Under("Jugador", "Slowly(Clone)"));
    }

    [Fact]
    public void Shield_StandsBeforeTheUsersGoalUntilItEnds()
    {
        Play(1);
        Pick("Shield", Player);
        Use(Player);
        // The shield sits 1 unit in front of the user's goal. For the player it is at local (0, 1)
        // under P2. For the enemy it is at (0, -1) under P1, turned 180°.
        Near(new Vector2(0, 1), Under("P2", "ShieldFX(Clone)").localPosition);
        Wait(6.1f);
        Assert.Null(Under("P2", "ShieldFX(Clone)"));

        Pick("Shield", Enemy);
        Use(Enemy);
        Transform shield = Under("P1", "ShieldFX(Clone)");
        Near(new Vector2(0, -1), shield.localPosition);
        Assert.Equal(180f, shield.localEulerAngles.z, 2);
        Assert.NotNull(Under("CircleEnemigoFx1", "PWSelectedFX(Clone)"));
        Wait(6.1f);
        Assert.Null(Under("P1", "ShieldFX(Clone)"));
        Assert.Null(Under("CircleEnemigoFx1", "PWSelectedFX(Clone)"));
    }

    [Fact]
    public void Tumba_SlashesTheOpponentInTwoStagesWithItsSound()
    {
        Play(1);
        Pick("Tumba", Player);
        Use(Player);
        Transform slash = Under("Enemigo", "MainSlash(Clone)");
        Assert.True(slash.GetComponent<AudioSource>().isPlaying);
        // The second slash turns on within 0.3 s, and the whole slash is gone by 1.1 s.
        Assert.False(slash.Find("Slash2").gameObject.activeSelf);
        Wait(0.3f);
        Assert.True(slash.Find("Slash2").gameObject.activeSelf);
        Wait(0.8f);
        Assert.Null(Under("Enemigo", "MainSlash(Clone)"));

        Pick("Tumba", Enemy);
        Use(Enemy);
        Assert.NotNull(Under("Jugador", "MainSlash(Clone)"));
        Wait(1.1f);
        Assert.Null(Under("Jugador", "MainSlash(Clone)"));
    }

    [Fact]
    public void Moco_SlimesThePuckForTheOpponentsHitThenFades()
    {
        Play(2);
        Pick("Moco", Player);
        Use(Player);
        Disco disco = Get<Disco>("Disco");
        Assert.True(disco.mocoPWJugador);
        Transform slime = Under("Enemigo", "MocoEffect(Clone)");
        // The slime sits at local (0, 0.87) on the opponent. Its second AudioSource is playing by
        // 1.1 s.
        Near(new Vector2(0, 0.87f), slime.localPosition);
        Wait(1.1f);
        Assert.True(slime.GetComponents<AudioSource>()[1].isPlaying);
        Assert.True(Touch(Find("Disco"), Find("Enemigo")));
        // When the slimed paddle touches the puck, a 50-unit speed drops to 5 on the next frame.
        Puck.velocity = new Vector2(0, -50);
        Frame();
        Assert.Equal(5f, Puck.velocity.magnitude, 3);
        // mocoFinish is set at about 5.1 s, but the flag stays until between 5.1 s and 5.6 s.
        Wait(4f);
        Assert.True(slime.GetComponentInChildren<Animator>().GetBool("mocoFinish"));
        Assert.True(disco.mocoPWJugador);
        Wait(0.5f);
        Assert.False(disco.mocoPWJugador);
        Assert.Null(Under("Enemigo", "MocoEffect(Clone)"));

        Play(1);
        Pick("Moco", Enemy);
        Use(Enemy);
        disco = Get<Disco>("Disco");
        Assert.True(disco.mocoPWEnemigo);
        Assert.NotNull(Under("Jugador", "MocoEffect(Clone)"));
        Assert.True(Touch(Find("Disco"), Find("Jugador")));
        Puck.velocity = new Vector2(0, 50);
        Frame();
        Assert.Equal(5f, Puck.velocity.magnitude, 3);
        Wait(5.6f);
        Assert.False(disco.mocoPWEnemigo);
        Assert.Null(Under("Jugador", "MocoEffect(Clone)"));
    }

    [Fact]
    public void Stunear_TurnsThePuckToStoneStunsTheHitSideAndGuardsTheUsersGoal()
    {
        Play(2);
        Pick("Stunear", Player);
        Use(Player);
        Disco disco = Get<Disco>("Disco");
        Animator stone = Get<Animator>("Disco");
        // While the puck is stone, a goal into P2 leaves vida.Instance at 690, and a goal into P1
        // lowers vidaPirates.Instance to 600.
        Assert.True(Active("Disco/MeteoriteFX"));
        Assert.Equal(1, stone.GetInteger("toStone"));
        Goal("P2");
        Assert.Equal(690, vida.Instance.Corazon);
        Goal("P1");
        Assert.Equal(600, vidaPirates.Instance.CorazonPirates);
        Assert.True(Touch(Find("Disco"), Find("Enemigo")));
        Assert.NotNull(Under("Enemigo", "EfectoMareoFX(Clone)"));
        Assert.True(Enemy.mareadoPowerUp);
        // The stunned enemy does not follow the puck for at least 1.9 s and is freed by 2.1 s. The
        // stone and immunity are gone 3 s later.
        Vector3 frozen = Find("Enemigo").transform.position;
        Find("Disco").transform.position = new Vector2(-2, 3);
        Wait(1.9f);
        Assert.Equal(frozen, Find("Enemigo").transform.position);
        Wait(0.2f);
        Assert.False(Enemy.mareadoPowerUp);
        Assert.Null(Under("Enemigo", "EfectoMareoFX(Clone)"));
        Wait(3f);
        Assert.False(Active("Disco/MeteoriteFX") || disco.mareadoPWJugador || Get<vida>("Disco").inmune);
        Assert.Equal(1, stone.GetInteger("toIdle"));

        Play(1);
        Pick("Stunear", Enemy);
        Use(Enemy);
        Assert.True(Get<Disco>("Disco").mareadoPWEnemigo && Get<vidaPirates>("Disco").inmune);
        Goal("P1");
        Assert.Equal(690, vidaPirates.Instance.CorazonPirates);
        // The stunned player stays at (0, -5) after the mouse moves to x = 2. About 5 s later it
        // follows the mouse again.
        Host.MouseAt(new Vector2(0, -5));
        Wait(0.1f);
        Assert.True(Touch(Find("Disco"), Find("Jugador")));
        Assert.NotNull(Under("Jugador", "EfectoMareoFX(Clone)"));
        Host.MouseAt(new Vector2(2, -5));
        Wait(1f);
        Near(new Vector2(0, -5), Find("Jugador").transform.position);
        Wait(4.1f);
        Assert.False(Get<Disco>("Disco").mareadoPWEnemigo || Get<vidaPirates>("Disco").inmune);
        Near(new Vector2(2, -5), Find("Jugador").transform.position);
    }

    [Fact]
    public void Tenaza_GrabsThePuckHoldsItAndLetsItGoOnTheStrike()
    {
        Play(3);
        Pick("Tenaza", Player);
        Use(Player);
        Animator claw = Get<Animator>("Jugador");
        // While the claw is open, the puck touching DiscoPegado is parented to the paddle and
        // becomes kinematic. It sits 2 units above the paddle locally and keeps its x offset as
        // the paddle moves.
        Assert.True(Player.PWDiscoPegado && Active("Jugador/DiscoPegado") && claw.enabled);
        Assert.Equal(1, claw.GetInteger("pwTenazaIdle"));
        Host.MouseAt(new Vector2(0, -5));
        Wait(0.2f);
        Assert.True(Touch(Find("Disco"), Find("Jugador/DiscoPegado")));
        Transform puck = Find("Disco").transform;
        Assert.Equal("Jugador", puck.parent.name);
        Assert.Equal(RigidbodyType2D.Kinematic, Puck.bodyType);
        Assert.False(Get<EscalaBaseTrapecio>("Disco").enabled || Active("Jugador/DiscoPegado"));
        Assert.Equal(1, claw.GetInteger("pwTenazaOpen"));
        Assert.Equal(2f, puck.localPosition.y);
        float offset = puck.position.x - Find("Jugador").transform.position.x;
        Host.MouseAt(new Vector2(2, -5));
        Wait(0.2f);
        Assert.Equal(2 + offset, puck.position.x, 2);

        // A left click drops the puck back into GameZone as dynamic. DiscoPegado comes back after
        // 0.3 s, and by 8 s all claw parameters are 0 and the sprite is the original.
        Host.Click(0);
        Frame();
        Assert.Equal("GameZone", puck.parent.name);
        Assert.Equal(RigidbodyType2D.Dynamic, Puck.bodyType);
        Assert.Equal(1, claw.GetInteger("pwTenazaClose"));
        Wait(0.3f);
        Assert.True(Active("Jugador/DiscoPegado"));
        Wait(7.5f);
        Assert.False(Player.PWDiscoPegado || Active("Jugador/DiscoPegado") || claw.enabled);
        Assert.Equal(0, claw.GetInteger("pwTenazaOpen") + claw.GetInteger("pwTenazaClose") + claw.GetInteger("pwTenazaIdle"));
        Assert.Same(Player.spriteOriginal, Get<SpriteRenderer>("Jugador").sprite);
    }

    [Fact]
    public void Tenaza_EnemyRunsCornerToCornerWithThePuckAndStrikesInItsZone()
    {
        Play(2);
        Pick("Tenaza", Enemy);
        Use(Enemy);
        Assert.True(Active("Enemigo/DiscoPegado"));
        // The puck is placed near the enemy. Within 1.5 s the enemy holds it 2 units below itself.
        Find("Disco").transform.position = new Vector2(0, 5);
        Wait(1.5f);
        Assert.True(Touch(Find("Disco"), Find("Enemigo/DiscoPegado")));
        Assert.Equal("Enemigo", Find("Disco").transform.parent.name);
        Assert.Equal(-2f, Find("Disco").transform.localPosition.y);
        Frame();
        // While holding the puck, desfaseX is ±7. Touching ParedX flips its sign, so the enemy
        // runs to the other corner.
        float corner = Field<float>(Enemy, "desfaseX");
        Assert.Equal(7f, Mathf.Abs(corner));
        Assert.True(Touch(Find("Enemigo"), Find("ParedX")));
        Assert.Equal(-corner, Field<float>(Enemy, "desfaseX"));
        Part(Find("Enemigo"), Find("ParedX"));
        // If the enemy was heading up, touching ParedY must bring desfaseY down. Either way it is
        // -6 here.
        if (Field<float>(Enemy, "desfaseY") > 0) Assert.True(Touch(Find("Enemigo"), Find("ParedY")));
        Assert.Equal(-6f, Field<float>(Enemy, "desfaseY"));
        // The strike 2 s later drops the puck back into GameZone as dynamic and closes the claw.
        Wait(2f);
        Assert.Equal("GameZone", Find("Disco").transform.parent.name);
        Assert.Equal(RigidbodyType2D.Dynamic, Puck.bodyType);
        Assert.Equal(1, Get<Animator>("Enemigo").GetInteger("pwTenazaClose"));
        Assert.False(Enemy.discoPegado);
    }

    [Fact]
    public void DiscoClone_ThrowsThreeDecoysUntilItEnds()
    {
        Play(3);
        Pick("DiscoClonePW", Player);
        Use(Player);
        GameObject[] clones = GameObject.FindGameObjectsWithTag("DiscoClone");
        // Three clones are spawned inside the table range, each with smoke and a user flag. The
        // opponent's Arriba limit becomes 3 until the clones go at 6.1 s.
        Assert.Equal(3, clones.Length);
        foreach (GameObject c in clones)
        {
            Assert.True(c.GetComponent<DiscoClone>().jugadorUsing);
            Assert.Equal("GameZone", c.transform.parent.name);
            Assert.NotNull(c.transform.Find("Smoke 1(Clone)"));
            Assert.InRange(c.transform.position.x, -3.7f, 3.9f);
            Assert.InRange(c.transform.position.y, -6.64f, 5.55f);
        }
        Assert.True(Enemy.onDiscoClone);
        Assert.Equal(3f, Enemy.GetLimites().Arriba);
        Wait(6.1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("DiscoClone"));
        Assert.False(Enemy.onDiscoClone);

        Play(2);
        Pick("DiscoClonePW", Enemy);
        Use(Enemy);
        clones = GameObject.FindGameObjectsWithTag("DiscoClone");
        Assert.Equal(3, clones.Length);
        // Enemy clones start at the puck's own local position.
        Assert.All(clones, c => Assert.Equal(Find("Disco").transform.localPosition, c.transform.localPosition));
        Assert.All(clones, c => Assert.True(c.GetComponent<DiscoClone>().enemigoUsing));
        Assert.True(Enemy.onDiscoClone && Enemy.enemyUsingDiscoClone);
        Wait(6.1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("DiscoClone"));
        Assert.False(Enemy.onDiscoClone || Enemy.enemyUsingDiscoClone);
    }

    [Fact]
    public void Coletazo_SwingsATailThatIgnoresThePaddlesAndGoals()
    {
        Play(4);
        Pick("Coletazo", Player);
        Use(Player);
        Transform tail = Under("GameZone", "ColetazoLianFX(Clone)");
        // The tail sets the enemy's Arriba limit to 3 as well. Its collider hits the puck but not
        // the player's paddle or the cokito object under P1.
        Assert.Equal(3f, Enemy.GetLimites().Arriba);
        Frame();
        Assert.True(tail.GetComponent<Collider2D>().enabled);
        Assert.False(Touch(tail.gameObject, Find("Jugador")));
        Assert.False(Touch(tail.gameObject, Find("P1/cocos/cokito (2)")));
        Assert.True(Touch(tail.gameObject, Find("Disco")));
        // The exit animation starts at about 5.1 s, and the tail is removed by 5.6 s.
        Wait(5.1f);
        Assert.Equal(1, tail.GetComponentInChildren<Animator>().GetInteger("coletazoExit"));
        Wait(0.5f);
        Assert.Null(Under("GameZone", "ColetazoLianFX(Clone)"));

        Play(3);
        Pick("Coletazo", Enemy);
        Use(Enemy);
        Assert.NotNull(Under("GameZone", "ColetazoFX(Clone)"));
        Assert.True(Get<Disco>("Disco").coletazoPWEnemigo);
        Assert.True(Touch(Find("Disco"), Find("Jugador")));
        // With the enemy's tail, a 50-unit hit off the player's paddle leaves the puck at 30.
        Puck.velocity = new Vector2(0, 50);
        Frame();
        Assert.Equal(30f, Puck.velocity.magnitude, 3);
        Wait(5.1f);
        Assert.False(Get<Disco>("Disco").coletazoPWEnemigo);
        Wait(0.5f);
        Assert.Null(Under("GameZone", "ColetazoFX(Clone)"));
    }

    [Fact]
    public void Tinta_InksTheTableAndBlindsTheEnemyUntilItEnds()
    {
        Play(5);
        Pick("TintaPW", Player);
        Use(Player);
        Transform ink = Under("GameZone", "TintaLianFX(Clone)");
        // Ink freezes the enemy for the full 5 s, even while the puck moves, and the ink is gone
        // 0.5 s after its exit starts.
        Assert.True(Enemy.mareadoPowerUp);
        Vector3 still = Find("Enemigo").transform.position;
        Find("Disco").transform.position = new Vector2(-2, 3);
        Wait(1f);
        Assert.Equal(still, Find("Enemigo").transform.position);
        Wait(4f);
        Assert.False(Enemy.mareadoPowerUp);
        Assert.Equal(1, ink.GetComponentInChildren<Animator>().GetInteger("tintaExit"));
        Wait(0.5f);
        Assert.Null(Under("GameZone", "TintaLianFX(Clone)"));

        Play(4);
        Pick("TintaPW", Enemy);
        Use(Enemy);
        ink = Under("GameZone", "TintaFX(Clone)");
        Wait(5.1f);
        Assert.Equal(1, ink.GetComponentInChildren<Animator>().GetInteger("tintaExit"));
        Wait(0.5f);
        Assert.Null(Under("GameZone", "TintaFX(Clone)"));
    }

    [Fact]
    public void Mordida_BitesThreeTimesOnThePlayersHalf()
    {
        Play(5);
        Pick("MordidaPW", Enemy);
        Use(Enemy);
        // Bites are found among untagged objects by name. The first lands in the player's half.
        var bites = new System.Collections.Generic.List<GameObject>(GameObject.FindGameObjectsWithTag("Untagged").Where(b => b.name == "mordidaTiburonFX(Clone)"));
        Assert.Single(bites);
        GameObject first = bites[0];
        Assert.InRange(first.transform.position.x, -5f, 5f);
        Assert.InRange(first.transform.position.y, -8.64f, -0.89f);
        Assert.True(Touch(Find("Jugador"), first));
        // Touching a bite lowers Corazon to 610 and turns the player red.
        Assert.Equal(610, vida.Instance.Corazon);
        Assert.Equal(Color.red, Get<SpriteRenderer>("Jugador").color);
        // Frames are stepped 60 times, adding each new bite once, so the count must reach exactly
        // three. The red is gone by the end.
        for (int i = 0; i < 60; i++, Frame())
            bites.AddRange(GameObject.FindGameObjectsWithTag("Untagged").Where(b => b.name == "mordidaTiburonFX(Clone)" && !bites.Contains(b)));
        Assert.Equal(3, bites.Count);
        Assert.Equal(Color.white, Get<SpriteRenderer>("Jugador").color);
        // Parting from the first bite clears the hit flag, and the selection glow goes 1 s later.
        Part(Find("Jugador"), first);
        Assert.False(vida.Instance.hit);
        Assert.NotNull(Under("CircleEnemigoFx1", "PWSelectedFX(Clone)"));
        Wait(1f);
        Assert.Null(Under("CircleEnemigoFx1", "PWSelectedFX(Clone)"));
    }

    [Fact]
    public void Ola_PushesTheSharkWaterOneStepEachUseUpToFour()
    {
        PlayBossSecondStage();
        Animator water = Under("GameZone", "aguaTiburonFX(Clone)").GetComponent<Animator>();
        Assert.Equal(0, water.GetInteger("forward"));
        for (int step = 1; step <= 5; step++)
        {
            Pick("OlaPW", Enemy);
            Use(Enemy);
            // Each use moves forward by one step, capped at 4. Step 5 still expects 4 (Math.Min(5,
            // 4)).
            Assert.Equal(System.Math.Min(step, 4), water.GetInteger("forward"));
            Wait(1.1f);
        }
    }
}
