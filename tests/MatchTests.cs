/*
 * Plays level scenes as a user would and checks the whole match: saving the level name, the
 * countdown, the player's paddle, goals and health bars, rounds and level changes, the enemy's
 * states, power-up spawning, pickup and use, the puck's speed and out-of-bounds return, and the
 * pause menu. Input goes through Host (mouse, clicks, keys, contacts), and time goes through Wait
 * and Frame. Many checks sit between two waits so that a timed event must fall inside that window.
 * Most timings are measured from the end of Play, which already waits 4.6 s for the paddles to be
 * freed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The match as a user plays it.</summary>
public class MatchTests : MatchTest
{
    [Fact]
    public void Level_SavesItsNameAndIgnoresTheEscapeSkip()
    {
        Host.Load("Level_2_Scene");
        Frame();
        // By the first frame the level's name is written to Salvado.dat in the test's data folder.
        // Holding escape 3 s in does not change the scene.
        Assert.Equal("Level_2_Scene", File.ReadAllText(SaveFile));
        Wait(3f);
        Host.Hold("escape");
        Wait(0.1f);
        Assert.Equal("Level_2_Scene", Scene);
    }

    [Fact]
    public void RoundStart_CountsDownPlacesThePiecesThenFreesThePaddles()
    {
        Host.Load("Level_1_Scene");
        Frame();
        Text count = Get<Text>("Conteo");
        Assert.True(count.enabled);
        // Right after loading, the countdown shows 3, both paddle scripts are off and the pieces
        // sit at fixed start positions.
        Assert.Equal("3", count.text);
        Assert.False(Player.enabled || Enemy.enabled);
        Assert.Equal(new Vector3(-0.3f, 0.3f, 0), Find("Disco").transform.position);
        Assert.Equal(new Vector3(1.7f, -4.09f, 0), Find("Jugador").transform.position);
        Assert.Equal(new Vector3(1.83f, 3.95f, 0), Find("Enemigo").transform.position);
        Wait(0.6f);
        // The text reads 2 by 0.6 s and 1 by 1.6 s, and is hidden by 2.1 s with the round1 banner
        // set. The paddles and the spawner start between 4.4 and 4.6 s, which is why Play waits
        // 4.6 s.
        Assert.Equal("2", count.text);
        Wait(1f);
        Assert.Equal("1", count.text);
        Assert.Empty(Banners());
        Wait(0.5f);
        Assert.False(count.enabled);
        Assert.Equal(new[] { "round1" }, Banners());
        Wait(2.3f);
        Assert.False(Player.enabled || PowerUpsManager.Instance.startingGame);
        Wait(0.2f);
        Assert.True(Player.enabled && Enemy.enabled && PowerUpsManager.Instance.startingGame);
    }

    [Fact]
    public void PlayerPaddle_FollowsTheMouseInsideTheTrapezoidAndStrikes()
    {
        Play(1);
        Transform paddle = Find("Jugador").transform;
        Host.MouseAt(new Vector2(0.5f, -4f));
        Wait(0.1f);
        // The paddle reaches the mouse within 0.1 s and the cursor is hidden.
        Near(new Vector2(0.5f, -4f), paddle.position);
        Assert.False(Cursor.visible);
        Host.MouseAt(new Vector2(-9f, -6f));
        Wait(0.2f);
        // Mouse points off the table are clamped to the trapezoid: (−9, −6) lands on the left edge
        // at y −6, and (9, 9) lands at the top-right corner (3.6, −1.2).
        Near(new Vector2(-4.6f + 0.5f / 5.3f, -6f), paddle.position);
        Host.MouseAt(new Vector2(9f, 9f));
        Wait(0.2f);
        Near(new Vector2(3.6f, -1.2f), paddle.position);

        Host.MouseAt(new Vector2(0, -2f));
        Wait(0.1f);
        // A click at y −2 neither moves the paddle nor plays its sound.
        Host.Click(0);
        Wait(0.2f);
        Near(new Vector2(0, -2f), paddle.position);
        Assert.False(Get<AudioSource>("Jugador").isPlaying);

        Host.MouseAt(new Vector2(0, -5f));
        Wait(0.1f);
        // From y −5 a click plays 'ataque' and drives the paddle up.
        Host.Click(0);
        Frame();
        Assert.Equal("ataque", Get<AudioSource>("Jugador").clip.name);
        Assert.True(Get<AudioSource>("Jugador").isPlaying);
        float top = paddle.position.y;
        // Clamp(y, top, 10) keeps the highest y seen over ten frames. That peak must lie between
        // −2 and −1.1, and 0.3 s later the paddle is back at the mouse.
        for (int i = 0; i < 10; i++, Frame()) top = Mathf.Clamp(paddle.position.y, top, 10);
        Assert.InRange(top, -2f, -1.1f);
        Wait(0.3f);
        Near(new Vector2(0, -5f), paddle.position);
    }

    [Fact]
    public void Goals_CostLifeEaseTheBarsShakeWhileInAndPlayTheGoalSound()
    {
        Play(1);
        Assert.True(Touch(Find("Disco"), Find("P1")));
        Frame();
        // One touch of P1 takes the enemy from 690 to 600, level 1's 90. The bar still reads 680
        // wide and eases down to 600 by 0.5 s.
        Assert.Equal(600, vidaPirates.Instance.CorazonPirates);
        Assert.True(Get<Animator>("astenio").GetBool("hitTrigger"));
        Assert.True(Find("Disco").GetComponents<AudioSource>()[1].isPlaying);
        RectTransform bar = (RectTransform)Find("BarraPirata").transform;
        Assert.Equal(680, bar.rect.width);
        Wait(0.5f);
        Assert.Equal(600, bar.rect.width);
        // The camera, shake and liana parameters stay 1 while the puck is in the goal, and the two
        // shake values fall to 0 one frame after Part.
        Assert.Equal(1, Get<Animator>("Main Camera").GetInteger("CameraMoveHit"));
        Assert.Equal(1, Get<Animator>("TemblorPirata").GetInteger("temb2"));
        Assert.Equal(1, Get<Animator>("LianasPirata").GetInteger("Pir"));
        Part(Find("Disco"), Find("P1"));
        Frame();
        Assert.Equal(0, Get<Animator>("Main Camera").GetInteger("CameraMoveHit"));
        Assert.Equal(0, Get<Animator>("TemblorPirata").GetInteger("temb2"));

        // Four P2 goals and a fifth touch held for 1 s leave the player at 690 − 5 × 100 = 190.
        // The player's bar turns magenta while the enemy's stays green.
        Goal("P2", 4);
        Assert.True(Touch(Find("Disco"), Find("P2")));
        Wait(1f);
        Assert.Equal(190, vida.Instance.Corazon);
        Assert.Equal(1, Get<Animator>("Main Camera").GetInteger("CameraMoveHit"));
        Assert.Equal(1, Get<Animator>("LianasJugador").GetInteger("ML"));
        Assert.Equal(1, Get<Animator>("TemblorJugador").GetInteger("temb"));
        Assert.True(Get<Animator>("Lian").GetBool("hitTrigger"));
        Assert.Equal(190, ((RectTransform)Find("BarraJugador").transform).rect.width);
        Assert.Equal(Color.magenta, Get<CanvasRenderer>("BarraJugador").GetColor());
        Assert.Equal(Color.green, Get<CanvasRenderer>("BarraPirata").GetColor());
        Part(Find("Disco"), Find("P2"));
        Frame();
        // loseTrigger stays off at 90 and is set only by the goal that takes the player to 0.
        Assert.False(Get<Animator>("Lian").GetBool("loseTrigger"));
        Goal("P2");
        Assert.False(Get<Animator>("Lian").GetBool("loseTrigger"));
        Goal("P2");
        Assert.True(Get<Animator>("Lian").GetBool("loseTrigger"));
        Assert.Equal(0, vida.Instance.Corazon);
    }

    [Fact]
    public void Rounds_PlayerWinsOneZeroThenTwoZeroAndGoesToTheNextLevel()
    {
        Play(1);
        Pick("Lentitud", Player);
        Assert.NotNull(SlotContent("JugadorItemPowerUp1"));
        // Eight goals (8 × 90 = 720, more than 690) win round one. A medal appears, both paddles
        // stop, and the enemy shows 0 before both sides refill to 690.
        Goal("P1", 8);
        Assert.Equal(1, RoundManager.Instance.victoriasJugador);
        Assert.NotNull(Find("Contenedor Bar Power").transform.Find("MedallaJugador1(Clone)"));
        Assert.False(Player.enabled || Enemy.enabled);
        Wait(2.1f);
        Assert.True(Get<Animator>("astenio").GetBool("standUpTrigger"));
        Wait(3f);
        Transform astenio = Find("astenio").transform;
        string firstPoster = astenio.GetChild(0).name;
        Assert.Equal(0, vidaPirates.Instance.CorazonPirates);
        Wait(2f);
        Assert.Equal(690, vidaPirates.Instance.CorazonPirates);
        Assert.Equal(690, vida.Instance.Corazon);
        Wait(2f);
        // Before round two, the slots and the list are emptied and the puck returns to its start.
        // round2 shows, and the player is freed again about 15 s after the winning goal.
        Assert.Null(SlotContent("JugadorItemPowerUp1"));
        Assert.All(Player.miListaPowerUp, Assert.Null);
        Assert.Equal(new Vector3(-0.3f, 0.3f, 0), Find("Disco").transform.position);
        Wait(2f);
        Assert.Contains("round2", Banners());
        Wait(2.6f);
        Assert.True(Player.enabled);

        Goal("P1", 8);
        // The second win sets the player's win trigger and shows the cursor. It plays 'win', adds
        // a second, differently named poster under astenio and shows ganaste. Level_2_Scene loads
        // between 7.9 and 8.1 s after the goal (2.1 + 0.5 + 5.3, then 0.2 more).
        Assert.Equal(2, RoundManager.Instance.victoriasJugador);
        Assert.NotNull(Find("Contenedor Bar Power").transform.Find("MedallaJugador2(Clone)"));
        Assert.True(Get<Animator>("Lian").GetBool("winTrigger"));
        Assert.True(Cursor.visible);
        Wait(2.1f);
        Assert.Equal("win", Get<AudioSource>("RoundManager").clip.name);
        Assert.True(Get<AudioSource>("RoundManager").isPlaying);
        Assert.Equal(2, astenio.childCount);
        Assert.NotEqual(firstPoster, astenio.GetChild(1).name);
        Wait(0.5f);
        Assert.Contains("ganaste", Banners());
        Wait(5.3f);
        Assert.Equal("Level_1_Scene", Scene);
        Wait(0.2f);
        Assert.Equal("Level_2_Scene", Scene);
    }

    [Fact]
    public void Rounds_ZeroOneThenOneOneGoToTheFinalAndAnEnemyWinEndsInTheMenu()
    {
        Play(1);
        // Seven P2 goals (7 × 100 = 700, more than 690) give round one to the enemy.
        Goal("P2", 7);
        Assert.Equal(1, RoundManager.Instance.victoriasEnemigo);
        Assert.NotNull(Find("Contenedor Bar Pirata").transform.Find("MedallaEnemigo1(Clone)"));
        Wait(2.1f);
        Assert.True(Get<Animator>("Lian").GetBool("standUpTrigger"));
        Wait(3f);
        Assert.Equal(1, Find("Lian").transform.childCount);
        Wait(6.1f);
        Assert.Contains("round2", Banners());
        Wait(2.5f);

        // The player takes round two, and roundFinal shows 11 s after the goal.
        Goal("P1", 8);
        Wait(11f);
        Assert.Contains("roundFinal", Banners());
        Wait(2.5f);

        Goal("P2", 7);
        // The enemy's second win plays 'lose', gives Lian two differently named children and shows
        // perdiste. The scene returns to MainMenuScene by 8.1 s.
        Assert.Equal(2, RoundManager.Instance.victoriasEnemigo);
        Assert.True(Get<Animator>("astenio").GetBool("winTrigger"));
        Assert.True(Cursor.visible);
        Wait(2.1f);
        Assert.Equal("lose", Get<AudioSource>("RoundManager").clip.name);
        Assert.NotEqual(Find("Lian").transform.GetChild(0).name, Find("Lian").transform.GetChild(1).name);
        Wait(0.5f);
        Assert.Contains("perdiste", Banners());
        Wait(5.5f);
        Assert.Equal("MainMenuScene", Scene);
    }

    [Fact]
    public void Enemy_ChasesStrikesDownAndBackAndReactsToContact()
    {
        Play(1);
        Transform enemy = Find("Enemigo").transform;
        Find("Disco").transform.position = new Vector2(2, -4);
        Wait(1f);
        // With the puck on the player's half the enemy keeps its start height 3.95. With the puck
        // at (−2, 3) it reaches the puck within 2 s.
        Assert.Equal(3.95f, enemy.position.y, 2);

        Find("Disco").transform.position = new Vector2(-2, 3);
        Wait(2f);
        Near(new Vector2(-2, 3), enemy.position);

        // In DefenseState, a puck at (−2, 2) falling at 3 puts the enemy into HitState in one
        // frame.
        Enemy.CambiarEstado(new DefenseState());
        Find("Disco").transform.position = new Vector2(-2, 2);
        Puck.velocity = new Vector2(0, -3);
        Frame();
        Assert.True(Enemy.IsHitState());
        Find("Disco").transform.position = new Vector2(0, -4);
        Puck.velocity = Vector2.zero;
        float bottom = enemy.position.y;
        // Clamp(y, −10, bottom) keeps the lowest enemy y over 12 frames. That low point must lie
        // between −0.9 and 0 while 'ataqueEnemigo' plays, and afterwards HitState is over and the
        // top limit is 3.
        for (int i = 0; i < 12; i++, Frame()) bottom = Mathf.Clamp(enemy.position.y, -10, bottom);
        Assert.InRange(bottom, -0.9f, 0f);
        Assert.Equal("ataqueEnemigo", Get<AudioSource>("Enemigo").clip.name);
        Assert.True(Get<AudioSource>("Enemigo").isPlaying);
        Assert.False(Enemy.IsHitState());
        Assert.Equal(3f, Enemy.GetLimites().Arriba);

        Animator pad = Get<Animator>("Enemigo");
        // A contact sets hitPad. Ending it sets exitHitPad and clears hitPad with no frame in
        // between.
        Assert.True(Touch(Find("Disco"), Find("Enemigo")));
        Assert.True(pad.GetBool("hitPad"));
        Part(Find("Disco"), Find("Enemigo"));
        Assert.True(pad.GetBool("exitHitPad") && !pad.GetBool("hitPad"));
    }

    [Fact]
    public void Enemy_SwitchesFromAttackToDefenceByItsTimer()
    {
        Play(1);
        Find("Disco").transform.position = new Vector2(0, -4);
        Enemy.CambiarEstado(new AttackState());
        // AttackState lowers the top limit to 1.2, and within 15 s the timer switches back to
        // defence's 3.
        Assert.Equal(1.2f, Enemy.GetLimites().Arriba);
        Wait(15f);
        Assert.Equal(3f, Enemy.GetLimites().Arriba);
    }

    [Fact]
    public void EnemyPowerUps_HealsWhenLowAfterOneSecondAndUsesOneAtATime()
    {
        Play(1);
        // Five P1 goals leave the enemy at 690 − 5 × 90 = 240.
        Goal("P1", 5);
        Pick("Lentitud", Enemy);
        // With the puck moving down, the enemy uses Lentitud within 4 s and the player's lag
        // becomes 0.8.
        Puck.velocity = new Vector2(0, -4);
        Wait(4f);
        Assert.True(Enemy.usingPowerUp);
        Assert.Equal(0.8f, Player.lag);
        Assert.True(Get<Animator>("astenio").GetBool("pwTrigger"));

        // The Vida taken while Lentitud runs is not used by 0.5 s. By 6 s the lag is back to 0 and
        // health is 340, that is 100 more.
        Pick("Vida", Enemy);
        Wait(0.5f);
        Assert.Equal(240, vidaPirates.Instance.CorazonPirates);
        Wait(5.5f);
        Assert.Equal(0f, Player.lag);
        Assert.Equal(340, vidaPirates.Instance.CorazonPirates);
    }

    [Fact]
    public void EnemyPowerUps_DefendsAgainstThePlayersAttackOnlyWithAFastPuck()
    {
        Play(1);
        Goal("P1", 5);
        Pick("Shield", Enemy);
        Pick("Lentitud", Player);
        // The player's first attack with a still puck draws no shield from the enemy within 4.5 s.
        Host.Key("1");
        Frame();
        Assert.True(Player.usingPowerUp);
        Wait(4.5f);
        Assert.False(Enemy.usingPowerUp);

        Pick("Lentitud", Player);
        // With the puck at speed 6 the second attack draws a ShieldFX under P1 within 4.1 s.
        Puck.velocity = new Vector2(0, -6);
        Host.Key("1");
        Wait(4.1f);
        Assert.NotNull(Find("P1").transform.Find("ShieldFX(Clone)"));
    }

    [Fact]
    public void Spawning_KeepsItsTimersHalvesLevelsAndSpacing()
    {
        Play(2);
        var spawns = new System.Collections.Generic.List<(string name, Vector2 at, float time)>();
        var seen = new System.Collections.Generic.HashSet<GameObject>();
        // Over 2500 frames, timed at 0.02 s each, the loop records every new root object tagged
        // PowerUp with its name, position and time.
        for (int frame = 0; frame < 2500; frame++)
        {
            Frame();
            foreach (GameObject p in GameObject.FindGameObjectsWithTag("PowerUp").Where(p => p.transform.parent == null && seen.Add(p)))
                spawns.Add((p.name.Replace("(Clone)", ""), p.transform.position, 0.12f + frame * 0.02f));
        }

        string[] enemyHalf = { "Shield", "Crecer", "Lentitud", "DiscoClonePW", "Tenaza" };
        string[] playerHalf = { "Shield", "Crecer", "Lentitud", "Moco", "Stunear" };
        // Regular spawns exclude Tumba and Vida. There must be 3 to 6 of them, 9 to 15.1 s apart,
        // and never MordidaPW or OlaPW.
        var regular = spawns.Where(s => s.name != "Tumba" && s.name != "Vida").ToList();
        Assert.InRange(regular.Count, 3, 6);
        Assert.DoesNotContain(spawns, s => s.name == "MordidaPW" || s.name == "OlaPW");
        Assert.InRange(regular[0].time, 9f, 15f);
        for (int i = 1; i < regular.Count; i++) Assert.InRange(regular[i].time - regular[i - 1].time, 9f, 15.1f);
        foreach (var s in regular)
        {
            // A spawn with y of 1.11 or more counts as the enemy's half and has its own kinds and
            // x range.
            bool top = s.at.y >= 1.11f;
            Assert.Contains(s.name, top ? enemyHalf : playerHalf);
            Assert.InRange(s.at.x, top ? -3.7f : -5f, top ? 3.9f : 5f);
        }
        // Tumba and Vida each spawn exactly once inside their windows.
        Assert.InRange(spawns.Single(s => s.name == "Tumba").time, 35f, 49.1f);
        Assert.InRange(spawns.Single(s => s.name == "Vida").time, 30f, 49.1f);
        // Each spawn is more than 2 units away on x or on y from each of the three spawns before
        // it.
        for (int i = 0; i < spawns.Count; i++)
        {
            foreach (var before in spawns.Take(i).Reverse().Take(3))
                Assert.True(Mathf.Abs(spawns[i].at.x - before.at.x) > 2 || Mathf.Abs(spawns[i].at.y - before.at.y) > 2);
        }
    }

    [Fact]
    public void Pickup_WakesAtPointFourFillsTheFirstSlotAndFliesThere()
    {
        Play(2);
        GameObject lentitud = Spawn("Lentitud", 0, -3);
        Wait(0.3f);
        // The pickup cannot be taken at 0.3 s but can be at 0.5 s.
        Assert.False(Touch(Find("Jugador"), lentitud));
        Wait(0.2f);
        Assert.True(Touch(Find("Jugador"), lentitud));
        // Slot 0 holds the same component, and a scaled, rotated copy goes under
        // JugadorItemPowerUp1. The original hides its sprite and collider, plays particles and
        // flies to x ≤ −8 within 0.5 s.
        Assert.Same(lentitud.GetComponent<LentitudPowerUp>(), Player.miListaPowerUp[0]);
        Transform copy = Find("JugadorItemPowerUp1").transform.GetChild(0);
        Assert.Equal("Lentitud(Clone)(Clone)", copy.name);
        Assert.Equal(new Vector3(0.23f, 0.23f, 0), copy.localScale);
        Near(new Vector2(-0.03f, 0.25f), copy.localPosition);
        Assert.Equal(251.923f, copy.localEulerAngles.z, 2);
        Assert.False(lentitud.GetComponent<SpriteRenderer>().enabled || lentitud.GetComponent<Collider2D>().enabled);
        Assert.True(lentitud.GetComponent<ParticleSystem>().isPlaying);
        Wait(0.5f);
        Assert.True(lentitud.transform.position.x <= -8f);

        GameObject moco = Spawn("Moco", 2, -3);
        Wait(0.5f);
        Assert.True(Touch(Find("Jugador"), moco));
        Assert.NotNull(Player.miListaPowerUp[1]);

        // Tenaza is not taken by the player, so index 2 stays empty and its sprite still shows.
        GameObject stone = Spawn("Tenaza", 3, -5);
        Wait(0.5f);
        Assert.True(Touch(Find("Jugador"), stone));
        Assert.Null(Player.miListaPowerUp[2]);
        Assert.True(stone.GetComponent<SpriteRenderer>().enabled);

        // A Shield on the enemy's half pulls the enemy more than 1 unit closer in 2 s. Left
        // untaken, it is gone 10.1 s after spawning.
        GameObject shield = Spawn("Shield", -3, 3);
        Vector2 start = Find("Enemigo").transform.position;
        Wait(2f);
        Assert.True(Vector2.Distance(Find("Enemigo").transform.position, new Vector2(-3, 3)) < Vector2.Distance(start, new Vector2(-3, 3)) - 1);
        Wait(8.1f);
        Assert.False(shield);
    }

    [Fact]
    public void UsingPowerUps_KeysAndRightClickFireOneAtATimeAndTheSlotFrees()
    {
        Play(1);
        Pick("Lentitud", Player);
        Pick("Crecer", Player);
        // Escape pauses, so the key 2 pressed in the paused frame is ignored, and a second escape
        // resumes.
        Host.Key("escape");
        Frame();
        Host.Key("2");
        Frame();
        Assert.False(Player.usingPowerUp);
        Host.Key("escape");
        Frame();
        // A frame shorter than the physics step, as at 100 frames a second, still sees the key.
        Host.Key("2");
        Host.Frame(0.01f);
        Assert.True(Player.usingPowerUp && Player.IsBig);
        Assert.Equal(1, Player.indicePWUsando);
        Assert.True(Get<Animator>("Lian").GetBool("pwTrigger"));
        Assert.NotNull(Find("CircleJugadorFx2").transform.Find("PWSelectedFX(Clone)"));
        // A right click while a power-up runs leaves the index at 1, and the enemy's top speed
        // reads 8.
        Host.Click(1);
        Frame();
        Assert.Equal(1, Player.indicePWUsando);
        Assert.Equal(8f, Enemy.GetMaximaVelocidad());
        // By 6 s the effect is over, slot 1 and its UI are empty and the FX is gone.
        Wait(6f);
        Assert.False(Player.usingPowerUp || Player.IsBig);
        Assert.Null(Player.miListaPowerUp[1]);
        Assert.Null(SlotContent("JugadorItemPowerUp2"));
        Assert.Null(Find("CircleJugadorFx2").transform.Find("PWSelectedFX(Clone)"));

        // The next right click selects index 0, and the enemy's top speed reads 2.
        Host.Click(1);
        Frame();
        Assert.Equal(0, Player.indicePWUsando);
        Assert.Equal(2f, Enemy.GetMaximaVelocidad());
        Assert.NotNull(Find("CircleJugadorFx1").transform.Find("PWSelectedFX(Clone)"));
    }

    [Fact]
    public void Puck_SlowsCapsSoundsAndComesBackWhenOut()
    {
        Play(1);
        Puck.velocity = new Vector2(10, 0);
        Frame();
        // One frame slows a puck at 10 to 9.9, and a speed of 30 is capped at 20.
        Assert.Equal(9.9f, Puck.velocity.x, 3);
        Puck.velocity = new Vector2(0, 30);
        Frame();
        Assert.Equal(20f, Puck.velocity.magnitude, 3);

        AudioSource sound = Find("Disco").GetComponents<AudioSource>()[0];
        // The first source plays 'bordes' for the border and 'pak' for a paddle. While the puck
        // also touches P2, a border contact plays 'pak'.
        Assert.True(Touch(Find("Disco"), Find("Hockey Border")));
        Assert.Equal("bordes", sound.clip.name);
        Part(Find("Disco"), Find("Hockey Border"));
        Assert.True(Touch(Find("Disco"), Find("Jugador")));
        Assert.Equal("pak", sound.clip.name);
        Part(Find("Disco"), Find("Jugador"));
        Assert.True(Touch(Find("Disco"), Find("P2")));
        Assert.True(Touch(Find("Disco"), Find("Hockey Border")));
        Assert.Equal("pak", sound.clip.name);
        Part(Find("Disco"), Find("Hockey Border"));
        Part(Find("Disco"), Find("P2"));

        // At x 25 the puck is marked out, stopped, made kinematic and has its collider off. One
        // frame later it is at x 21.
        Find("Disco").transform.position = new Vector2(25, 0);
        Puck.velocity = new Vector2(5, 0);
        Frame();
        Disco disco = Get<Disco>("Disco");
        Assert.True(disco.discoOut);
        Assert.Equal(Vector2.zero, Puck.velocity);
        Assert.Equal(RigidbodyType2D.Kinematic, Puck.bodyType);
        Assert.False(Get<Collider2D>("Disco").enabled);
        Frame();
        Assert.Equal(21f, Find("Disco").transform.position.x, 1);
        // 0.3 s later it is dynamic and collidable again, and a CartelDiscoOut clone exists.
        Wait(0.3f);
        Assert.False(disco.discoOut);
        Assert.True(Get<Collider2D>("Disco").enabled);
        Assert.Equal(RigidbodyType2D.Dynamic, Puck.bodyType);
        Assert.NotNull(GameObject.Find("CartelDiscoOut(Clone)"));
    }

    [Fact]
    public void Pause_StopsTimeShowsSkillsResumesRestartsAndLeaves()
    {
        Play(1);
        Host.Key("escape");
        Frame();
        // Escape shows the pause menu with its four buttons, sets timeScale to 0, stops the Pausa
        // source and shows the cursor. The puck does not move in 1 s despite its velocity.
        Assert.True(Active("MenuPausa"));
        Assert.All(new[] { "Reanudar", "Reiniciar", "Menu", "Habilidades" }, b => Assert.True(Active(b)));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Get<AudioSource>("Pausa").isPlaying);
        Assert.True(Cursor.visible);
        Vector3 puck = Find("Disco").transform.position;
        Puck.velocity = new Vector2(3, 0);
        Wait(1f);
        Assert.Equal(puck, Find("Disco").transform.position);

        // Habilidades swaps the buttons for Skills, escape swaps them back, and a second escape
        // closes the menu and restores time, the music and the hidden cursor.
        Press("Habilidades");
        Assert.True(Active("Skills") && !Active("Reanudar"));
        Host.Key("escape");
        Frame();
        Assert.True(!Active("Skills") && Active("Reanudar"));
        Host.Key("escape");
        Frame();
        Assert.False(Active("MenuPausa") || Active("Reanudar"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<AudioSource>("Pausa").isPlaying);
        Assert.False(Cursor.visible);

        Host.Key("escape");
        Frame();
        // Reanudar also resumes at timeScale 1.
        Press("Reanudar");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("MenuPausa"));

        Host.Key("escape");
        Frame();
        GameObject oldPuck = Find("Disco");
        // Reiniciar reloads the level with a new puck, and Menu goes to MainMenuScene. Both leave
        // timeScale at 1.
        Press("Reiniciar");
        Frame();
        Assert.Equal("Level_1_Scene", Scene);
        Assert.False(oldPuck);
        Assert.Equal(1f, Time.timeScale);

        Wait(1f);
        Host.Key("escape");
        Frame();
        Press("Menu");
        Frame();
        Assert.Equal("MainMenuScene", Scene);
        Assert.Equal(1f, Time.timeScale);
    }
}
