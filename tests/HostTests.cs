/*
 * Checks the scene through Host, each test starting from a fresh Host and stepping 0.02 s frames.
 * The tests cover the fish's swimming and turning, its turn back at the walls, the player's
 * steering, and the jump and slam velocities.
 */
using UnityEngine;
using Xunit;

public class HostTests
{
    readonly Host host = new();

    void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            host.Frame("");
        }
    }

    [Fact]
    public void FishSwimsAndTurnsEachSecond()
    {
        // 40 frames are 0.8 s, so reaching z 8 means the fish swims at 10 units per second.
        Frames(40);
        Assert.Equal(8f, host.fish.transform.position.z, 0.001f);
        Frames(20);
        // Maps the heading into -180..180, so a small turn such as 355° reads as -5.
        float turned = (host.fish.transform.eulerAngles.y + 180f) % 360f - 180f;
        Assert.NotEqual(0f, turned);
        Assert.InRange(turned, -10f, 10f);
    }

    [Fact]
    public void FishTurnsBackAtWalls()
    {
        host.fish.transform.position = new(0f, 0f, 19.9f);
        Frames(46);
        Assert.Equal(180f, host.fish.transform.eulerAngles.y, 0.01f);
        Assert.Equal(11f, host.fish.transform.position.z, 0.01f);
        Host.Hit(host.fish, "Water");
        Assert.Equal(-10f, host.fishBody.velocity.z, 0.01f);
    }

    [Fact]
    public void PlayerSteers()
    {
        host.Frame("Horizontal=1 Vertical=-0.5");
        Assert.Equal(0.12f, host.playerBody.velocity.x, 0.0001f);
        Assert.Equal(-0.06f, host.playerBody.velocity.z, 0.0001f);
    }

    [Fact]
    public void PlayerJumpsAndSlams()
    {
        host.player.transform.position = new(2.7f, 1f, -1.2f);
        Frames(30);
        Assert.Equal(new(2f, 0f, -2f), host.follower.transform.position);
        host.Frame("Jump");
        Assert.Equal(14.8038f, host.playerBody.velocity.y, 0.001f);
        host.Frame("Jump");
        Assert.Equal(-0.3924f, host.playerBody.velocity.y, 0.001f);
    }

    [Fact]
    public void JumpBeforeLandingChainsCombo()
    {
        // Starts 0.05 above the water and falling, so the jump is pressed just before landing.
        host.player.transform.position = new(0f, 0.05f, 0f);
        host.playerBody.velocity = new(0f, -1f, 0f);
        host.Frame("Jump");
        Assert.Equal(17.25f, host.playerBody.velocity.y, 0.001f);
        // 200 frames (4 s) pass before the second jump.
        Frames(200);
        host.Frame("Jump");
        Assert.Equal(14.8038f, host.playerBody.velocity.y, 0.001f);
    }
}
