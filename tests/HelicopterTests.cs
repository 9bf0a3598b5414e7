/*
 * Parks the player at x = -50 and checks that the helicopter stops to shoot the player while in
 * reach, and that it flies on once it has fired its limit.
 */
using UnityEngine;
using Xunit;

public class HelicopterTests : GameTest
{
    public HelicopterTests()
    {
        player.transform.position = new Vector3(-50, 0, 0);
    }

    [Fact]
    public void HelicopterStopsToShootThePlayerInReach()
    {
        Run(0.5f);
        Vector3 position = scene.helicopter.transform.position;
        Run(1);
        Assert.True(player.BaseScoreCount < 300);
        // Standing still while it shoots is expected: the position taken at 0.5 s must be
        // unchanged a second later.
        Assert.True(scene.helicopter.transform.position == position);
    }

    [Fact]
    public void HelicopterStopsShootingAtTheShotLimitAndGoesOn()
    {
        Run(8);
        // From a start of 300, the score is expected to settle at 190 and stay there for 5 more
        // seconds while the helicopter moves off.
        Assert.Equal(190, player.BaseScoreCount);
        Vector3 position = scene.helicopter.transform.position;
        Run(5);
        Assert.Equal(190, player.BaseScoreCount);
        Assert.False(scene.helicopter.transform.position == position);
    }
}
