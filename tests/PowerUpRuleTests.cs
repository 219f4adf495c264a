/*
 * Checks rules that join several systems. These are the level 5 boss's second stage (speed, rain,
 * music, sky, shark water and the final round), and the way Tumba, OlaPW and DiscoClonePW act on
 * the other side's state. Health is read from vida.Instance and vidaPirates.Instance. Effects are
 * found under a parent by their "(Clone)" name.
 */
using UnityEngine;
using Xunit;

/// <summary>The level 5 boss and the branches the power-up effects rest on.</summary>
public class PowerUpRuleTests : MatchTest
{
    [Fact]
    public void Boss_SecondStageBringsStormWaterAndWavesAndTheFinalWinTheSun()
    {
        PlayBossSecondStage();
        // In the storm stage the enemy's top speed is 17. The level-1 tests see 8.
        Assert.Equal(17f, Enemy.GetMaximaVelocidad());
        Assert.NotNull(Under("CanvasPrincipal", "lluviaFX(Clone)"));
        AudioSource[] music = Find("Main Camera").GetComponents<AudioSource>();
        // Main Camera holds two AudioSources. The storm switches from the first to the second, and
        // the final win switches back.
        Assert.True(!music[0].isPlaying && music[1].isPlaying);
        Animator sky = Get<Animator>("locaciones/3");
        // Sky parameters read as (sol, lluvia). They are (0, 1) in the storm and (1, 0) after the
        // win.
        Assert.Equal((0, 1), (sky.GetInteger("sol"), sky.GetInteger("lluvia")));
        Goal("P1");
        Assert.True(Get<Animator>("tiburon").GetBool("hitTrigger1"));

        // Standing in the water turns the player red and lowers Corazon to 675 within 1 s. Leaving
        // restores white, and Corazon stays at 675 for the next second. Coming back in costs 5
        // more within 0.1 s (675 to 670).
        GameObject water = Under("GameZone", "aguaTiburonFX(Clone)").gameObject;
        Assert.True(water.GetComponent<AudioSource>().isPlaying);
        Assert.True(Touch(Find("Jugador"), water));
        Assert.Equal(Color.red, Get<SpriteRenderer>("Jugador").color);
        Wait(1f);
        Assert.Equal(675, vida.Instance.Corazon);
        Part(Find("Jugador"), water);
        Assert.Equal(Color.white, Get<SpriteRenderer>("Jugador").color);
        Wait(1f);
        Assert.Equal(675, vida.Instance.Corazon);
        Assert.True(Touch(Find("Jugador"), water));
        Wait(0.1f);
        Assert.Equal(670, vida.Instance.Corazon);
        Part(Find("Jugador"), water);

        // The wave child of the water reaching P2 brings Corazon straight to 0.
        Assert.True(Touch(water.transform.Find("ola").gameObject, Find("P2")));
        Assert.Equal(0, vida.Instance.Corazon);
        // After 13.6 s the final round is announced, and the water object has been replaced by a
        // new one.
        Wait(13.6f);
        Assert.Contains("roundFinal", Banners());
        Assert.NotSame(water, Under("GameZone", "aguaTiburonFX(Clone)").gameObject);

        // Twelve goals into P1 win the final round, which is the second victory. The shark, sky,
        // music and rain then go back to their calm state.
        Goal("P1", 12);
        Assert.Equal(2, RoundManager.Instance.victoriasJugador);
        Assert.True(Get<Animator>("tiburon").GetBool("loseTrigger1"));
        Assert.Equal((1, 0), (sky.GetInteger("sol"), sky.GetInteger("lluvia")));
        Assert.True(music[0].isPlaying && !music[1].isPlaying);
        Assert.Null(Under("CanvasPrincipal", "lluviaFX(Clone)"));
    }

    [Fact]
    public void Tumba_CutsShortThePowerUpTheOtherSideIsUsing()
    {
        // The enemy's Crecer is still running 0.4 s after the player's Tumba and is gone by 0.6 s.
        // Its slot and its smoke go with it. The second half mirrors the roles.
        Play(1);
        Pick("Crecer", Enemy);
        Use(Enemy);
        Pick("Tumba", Player);
        Use(Player);
        Wait(0.4f);
        Assert.True(Enemy.IsBig && Enemy.usingPowerUp);
        Wait(0.2f);
        Assert.False(Enemy.IsBig || Enemy.usingPowerUp);
        Assert.Null(Enemy.miListaPowerUp[0]);
        Assert.Null(Under("Enemigo", "Smoke(Clone)"));

        Pick("Crecer", Player);
        Use(Player);
        Pick("Tumba", Enemy);
        Use(Enemy);
        Wait(0.6f);
        Assert.False(Player.IsBig || Player.usingPowerUp);
        Assert.Null(Under("Jugador", "Smoke(Clone)"));
    }

    [Fact]
    public void Tumba_InLevelFiveCutsAPowerUpOrPullsTheAdvancedWaterBack()
    {
        // In the storm stage Tumba still cuts a running power-up. With the water not yet advanced,
        // it leaves origin at 0. After one OlaPW, Tumba sets origin to 1 between 0.4 s and 0.6 s.
        PlayBossSecondStage();
        Pick("Crecer", Enemy);
        Use(Enemy);
        Pick("Tumba", Player);
        Use(Player);
        Wait(0.6f);
        Assert.False(Enemy.IsBig || Enemy.usingPowerUp);

        Animator water = Under("GameZone", "aguaTiburonFX(Clone)").GetComponent<Animator>();
        Pick("Tumba", Player);
        Use(Player);
        Wait(0.6f);
        Assert.Equal(0, water.GetInteger("origin"));
        Pick("OlaPW", Enemy);
        Use(Enemy);
        Wait(1.1f);
        Pick("Tumba", Player);
        Use(Player);
        Wait(0.4f);
        Assert.Equal(0, water.GetInteger("origin"));
        Wait(0.2f);
        Assert.Equal(1, water.GetInteger("origin"));
    }

    [Fact]
    public void DiscoClone_DecoyGoalsHurtOnlyTheUsersOpponent()
    {
        // With the player as user, a clone reaching P2 leaves vida.Instance at 690, while one
        // reaching P1 lowers vidaPirates.Instance to 610. Parting from the goal clears the hit
        // flag. The 6.1 s wait lets the clones expire before the next Play.
        Play(3);
        Pick("DiscoClonePW", Player);
        Use(Player);
        GameObject[] clones = GameObject.FindGameObjectsWithTag("DiscoClone");
        Assert.True(Touch(clones[0], Find("P2")));
        Assert.Equal(690, vida.Instance.Corazon);
        Assert.True(Touch(clones[1], Find("P1")));
        Assert.Equal(610, vidaPirates.Instance.CorazonPirates);
        Assert.True(clones[1].GetComponents<AudioSource>()[1].isPlaying);
        Part(clones[1], Find("P1"));
        Assert.False(vidaPirates.Instance.hitPirates);
        Wait(6.1f);

        // The same contacts with the enemy as user: P1 leaves vidaPirates.Instance at 690, and P2
        // lowers vida.Instance to 590.
        Play(2);
        Pick("DiscoClonePW", Enemy);
        Use(Enemy);
        clones = GameObject.FindGameObjectsWithTag("DiscoClone");
        Assert.True(Touch(clones[0], Find("P1")));
        Assert.Equal(690, vidaPirates.Instance.CorazonPirates);
        Assert.True(Touch(clones[1], Find("P2")));
        Assert.Equal(590, vida.Instance.Corazon);
        Part(clones[1], Find("P2"));
        Assert.False(vida.Instance.hit);
    }
}
