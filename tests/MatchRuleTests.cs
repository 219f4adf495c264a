/*
 * Checks the rules that matches rest on: which power-up slot a pickup fills and when the full-slot
 * cross shows, what a goal costs each side on each level, how a strike interrupts the enemy's
 * defence timers, and how the puck's speed cap follows the power-up flags of the side that last
 * hit it. Each test plays a level scene through the MatchTest helpers. It then reads component
 * state directly or through reflection.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the match rests on: slots, damage by level, the enemy's timers, the puck's caps.</summary>
public class MatchRuleTests : MatchTest
{
    [Fact]
    public void Slots_FillTheFirstFreeShowTheCrossWhenFullAndFollowEachSidesLevelRule()
    {
        Play(3);
        Pick("Lentitud", Player);
        Pick("Moco", Player);
        Pick("DiscoClonePW", Player);
        // The three pickups fill slots 0, 1 and 2 in order.
        Assert.Equal(new[] { "Lentitud(Clone)", "Moco(Clone)", "DiscoClonePW(Clone)" },
            System.Array.ConvertAll(Player.miListaPowerUp, p => ((Component)p).name));
        // With the list full, touching Coletazo leaves its CruzFill child inactive, while touching
        // Stunear afterwards shows it.
        GameObject tail = Spawn("Coletazo", 1, -3);
        Wait(0.5f);
        Touch(Find("Jugador"), tail);
        Assert.False(tail.transform.Find("CruzFill").gameObject.activeSelf);
        Assert.True(Player.IsListaPowerUpsFull());

        GameObject full = Spawn("Stunear", 2, -3);
        Wait(0.5f);
        Touch(Find("Jugador"), full);
        Assert.True(full.transform.Find("CruzFill").gameObject.activeSelf);

        // Key 2 fires slot 1, which is empty again after 5.1 s. The next pickup goes into that
        // freed index 1 rather than after the others, and JugadorItemPowerUp2 is the UI slot for
        // index 1.
        Host.Key("2");
        Wait(5.1f);
        Assert.Null(Player.miListaPowerUp[1]);
        Pick("Stunear", Player);
        Assert.Equal("Stunear(Clone)", ((Component)Player.miListaPowerUp[1]).name);
        Assert.NotNull(SlotContent("JugadorItemPowerUp2"));

        // The enemy holds Coletazo and Shield, then touches Moco at y 3 and TintaPW at y 4.
        // Neither reaches index 2. EnemigoItemPowerUp2 holds the copy for index 1, Shield's.
        Pick("Coletazo", Enemy);
        Pick("Shield", Enemy);
        GameObject low = Spawn("Moco", -2, 3);
        GameObject high = Spawn("TintaPW", 2, 4);
        Wait(0.5f);
        Touch(Find("Enemigo"), low);
        Touch(Find("Enemigo"), high);
        Assert.Equal("Coletazo(Clone)", ((Component)Enemy.miListaPowerUp[0]).name);
        Assert.Equal("Shield(Clone)", ((Component)Enemy.miListaPowerUp[1]).name);
        Assert.Null(Enemy.miListaPowerUp[2]);
        Assert.NotNull(SlotContent("EnemigoItemPowerUp2"));
    }

    [Fact]
    public void Goals_DamageTheEnemyByItsLevel()
    {
        // On levels 1 to 5, a P1 goal costs the enemy 90, 90, 80, 70 and 60 from 690, while a P2
        // goal always leaves the player at 590. For example, level 3 gives 690 − 80 = 610.
        float[] damage = { 90, 90, 80, 70, 60 };
        for (int level = 1; level <= 5; level++)
        {
            Host.Load($"Level_{level}_Scene");
            Frame();
            Goal("P1");
            Assert.Equal(690 - damage[level - 1], vidaPirates.Instance.CorazonPirates);
            Goal("P2");
            Assert.Equal(590, vida.Instance.Corazon);
        }
    }

    [Fact]
    public void Enemy_ResumesItsDefenceTimerAfterAStrike()
    {
        Play(1);
        Find("Disco").transform.position = new Vector2(0, -4);
        Enemy.CambiarEstado(new DefenseState());
        Wait(1f);
        // The timer values are read from the private estadoActual field as a DefenseState.
        float[] before = Field<DefenseState>(Enemy, "estadoActual").ValoresTiempo();
        Vector2 at = Find("Enemigo").transform.position;
        Find("Disco").transform.position = new Vector2(at.x, at.y - 1);
        Puck.velocity = new Vector2(0, -3);
        Frame();
        Assert.True(Enemy.IsHitState());
        Find("Disco").transform.position = new Vector2(0, -4);
        Puck.velocity = Vector2.zero;
        Wait(0.3f);
        float[] after = Field<DefenseState>(Enemy, "estadoActual").ValoresTiempo();
        // After the strike and 0.3 s, the first value has grown by no more than 0.3 and the second
        // is unchanged, so the defence resumes its counters rather than restarting them.
        Assert.InRange(after[0], before[0], before[0] + 0.3f);
        Assert.Equal(before[1], after[1]);
    }

    [Fact]
    public void Puck_CapsItsSpeedByTheFlagsOfTheSideThatHitIt()
    {
        Play(1);
        Disco disco = Get<Disco>("Disco");
        // Begins and ends a contact with the given paddle, throws the puck upward at 100, and
        // returns its speed one frame later, which is the cap then in force.
        float CapAfterHit(string paddle)
        {
            Assert.True(Touch(Find("Disco"), Find(paddle)));
            Part(Find("Disco"), Find(paddle));
            Puck.velocity = new Vector2(0, 100);
            Frame();
            return Puck.velocity.magnitude;
        }

        // With mocoPWJugador set, the player's hit caps at 20 and the enemy's at 5, and the puck's
        // trail is on. mocoPWEnemigo caps the player's hit at 5. With both flags clear the cap is
        // 20 and the trail is off.
        disco.mocoPWJugador = true;
        Assert.Equal(20f, CapAfterHit("Jugador"), 3);
        Assert.Equal(5f, CapAfterHit("Enemigo"), 3);
        Assert.True(Get<TrailRenderer>("Disco").enabled);
        disco.mocoPWJugador = false;
        disco.mocoPWEnemigo = true;
        Assert.Equal(5f, CapAfterHit("Jugador"), 3);
        disco.mocoPWEnemigo = false;
        Assert.Equal(20f, CapAfterHit("Jugador"), 3);
        Assert.False(Get<TrailRenderer>("Disco").enabled);

        // A mareado flag raises the cap to 25 only for the side named in the flag, and the
        // player's flag also sets the enemy's mareadoPowerUp. coletazoPWEnemigo gives the player's
        // hit 30 and leaves the enemy's at 20.
        disco.mareadoPWJugador = true;
        Assert.Equal(25f, CapAfterHit("Jugador"), 3);
        Assert.Equal(20f, CapAfterHit("Enemigo"), 3);
        Assert.True(Enemy.mareadoPowerUp);
        disco.mareadoPWJugador = false;
        disco.mareadoPWEnemigo = true;
        Assert.Equal(25f, CapAfterHit("Enemigo"), 3);
        disco.mareadoPWEnemigo = false;

        disco.coletazoPWEnemigo = true;
        Assert.Equal(30f, CapAfterHit("Jugador"), 3);
        Assert.Equal(20f, CapAfterHit("Enemigo"), 3);
    }
}
