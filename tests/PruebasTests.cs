/*
 * Drives the Pruebas scene with simulated keys and checks how it responds. Holding d, then also a,
 * then only a tests the movers, sprite flip, rotation and the animator's Forward value; key 1 then
 * tests the health bar.
 */
using UnityEngine;
using Xunit;

/// <summary>The test scene's movers, health bar and logs.</summary>
public class PruebasTests : GameTest
{
    [Fact]
    public void Pruebas_MoversFollowInputAndTheLogsReportState()
    {
        Host.Load("Pruebas");
        Frame();
        Host.Hold("d");
        Wait(1f);
        Assert.Equal(5f, Find("move").transform.position.x, 2);
        Assert.Equal(3f, Find("movePlayer").transform.position.x, 2);
        Assert.Equal(3f, Find("movePlayer1").transform.position.x, 2);
        Assert.False(Get<SpriteRenderer>("movePlayer1").flipX);
        Assert.Equal(0f, Find("CharacterMotion").transform.localEulerAngles.y);
        Assert.Equal(1f, Get<Animator>("CharacterMotion").GetFloat("Forward"));

        // With both keys held, move stays at x 5 and Forward drops to 0.
        Host.Hold("a");
        Wait(0.5f);
        Assert.Equal(5f, Find("move").transform.position.x, 2);
        Assert.Equal(0f, Get<Animator>("CharacterMotion").GetFloat("Forward"));
        // Releasing d leaves only a held, which flips movePlayer1 and turns CharacterMotion to 180
        // degrees.
        Host.Release("d");
        Frame();
        Assert.True(Get<SpriteRenderer>("movePlayer1").flipX);
        Assert.Equal(180f, Find("CharacterMotion").transform.localEulerAngles.y);
        Assert.True(Find("move").transform.position.x < 5f);
        Host.Release("a");

        RectTransform bar = (RectTransform)Find("HealthBar").transform;
        Assert.Equal(175f, bar.rect.height);
        // One press takes Health to -0.02 and the bar's height from 175 to 174.5.
        Host.Key("1");
        Frame();
        Assert.Equal(-0.02f, HealthBar.Health, 3);
        Assert.Equal(174.5f, bar.rect.height);

        Assert.Contains("Estas fijo", Log);
        Assert.Contains(" El Valor de la variable Corazón es: 690", Log);
    }
}
