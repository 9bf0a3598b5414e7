/*
 * Tests the props in a scene where the player, NPC1, NPC2 and NPC3 start on 300, 400, 350 and 200:
 * shield, speed shoe, electric net, bombs and missiles, shield blocking, repeated shocks and
 * Reset. Score changes are checked as exact arrays or against TotalScore.
 */
using UnityEngine;
using Xunit;

public class PropTests : GameTest
{
    /// <summary>
    /// The sum of all scores, used to show that bombs only move score between dinosaurs.
    /// </summary>
    private int TotalScore()
    {
        int total = 0;
        foreach (DinosaurControllerBase dinosaur in scene.dinosaurs)
        {
            total += dinosaur.BaseScoreCount;
        }
        return total;
    }

    [Fact]
    public void ShieldSitsOnTheHolderAndARepeatRestartsItsTime()
    {
        UseProp(player, PropType.Shield);
        Assert.True(player.dinosaurProp.isShield);
        Assert.Equal(PropType.None, player.dinosaurProp.curPropType);
        // The shield is expected as the holder's first child, named Shield, scaled to 1.2.
        Transform shield = player.transform.GetChild(0);
        Assert.Equal("Shield", shield.name);
        Assert.Equal(1.2f, shield.localScale.x, 3);
        // The second shield at 4 s restarts the time: it is still up at 8 s and gone by 9.1 s, 5.1
        // s after the repeat.
        Run(4);
        UseProp(player, PropType.Shield);
        Run(4);
        Assert.True(player.dinosaurProp.isShield);
        Run(1.1f);
        Assert.False(player.dinosaurProp.isShield);
        Assert.False(shield.gameObject.activeSelf);
    }

    [Fact]
    public void SpeedShoeMakesTheHolderFasterForItsTime()
    {
        Input.SetAxisRaw("Horizontal", 1);
        Run(0.02f);
        float x = player.transform.position.x;
        UseProp(player, PropType.FlyShoe);
        Run(1);
        // 7.5 units in a second with the shoe, against 5 without it, is one and a half times the
        // normal speed.
        Assert.Equal(7.5f, player.transform.position.x - x, 1);
        Run(4.1f);
        Assert.False(player.dinosaurMove.isSpeedup);
        x = player.transform.position.x;
        Run(1);
        Assert.Equal(5, player.transform.position.x - x, 1);
    }

    [Fact]
    public void ElectricNetFreezesTheOthersAndTakesTheirScore()
    {
        UseProp(player, PropType.ElectricityNet);
        Run(2.2f);
        Assert.False(player.dinosaurMove.isFreeze);
        Assert.True(Npc(1).dinosaurMove.isFreeze && Npc(2).dinosaurMove.isFreeze && Npc(3).dinosaurMove.isFreeze);
        // Each NPC loses a tenth of its score to the net, 40, 35 and 20, so the player gains 95,
        // going from 300 to 395.
        Assert.Equal(new int[] { 395, 360, 315, 180 }, scene.dinosaurs.ConvertAll(d => d.BaseScoreCount).ToArray());
        Run(1);
        Assert.False(Npc(1).dinosaurMove.isFreeze);
        Transform pool = GamePSPool.Instance.transform;
        for (int i = 0; i < pool.childCount; i++)
        {
            // Once the freeze ends, no ElectricityNet effect may still be active in the pool.
            Assert.False(pool.GetChild(i).name == "ElectricityNet" && pool.GetChild(i).gameObject.activeSelf);
        }
    }

    [Fact]
    public void FiveBombsTakeScoreFromTheOthersInReach()
    {
        int total = TotalScore();
        UseProp(player, PropType.Bomb);
        Run(1.3f);
        // After 1.3 s the three NPCs have lost 20, 17 and 10, and the player has gained that same
        // 47.
        Assert.Equal(new int[] { 347, 380, 333, 190 }, scene.dinosaurs.ConvertAll(d => d.BaseScoreCount).ToArray());
        Run(2.5f);
        // After all five bombs the total is unchanged: score is moved between dinosaurs, never
        // made or lost.
        Assert.Equal(total, TotalScore());
        Assert.True(Npc(3).BaseScoreCount < 160);
    }

    [Fact]
    public void MissilesFallOnTheTwoNearestAndHitEveryoneInReach()
    {
        UseProp(player, PropType.Missile);
        Run(3.3f);
        // At 3.3 s no missile has landed yet, so the player's score is still 300.
        Assert.Equal(300, player.BaseScoreCount);
        Run(0.3f);
        Assert.True(Npc(1).BaseScoreCount < 400 && Npc(2).BaseScoreCount < 350 && Npc(3).BaseScoreCount < 200);
        Assert.True(player.BaseScoreCount > 300);
        // NPC2 is expected to have been knocked more than 1 unit away from (0, 0, -6).
        Assert.True(Vector3.Distance(Npc(2).transform.position, new Vector3(0, 0, -6)) > 1);
    }

    [Fact]
    public void ShieldBlocksNetBombAndMissile()
    {
        UseProp(Npc(2), PropType.Shield);
        Npc(2).dinosaurProp.StartElectricShock(player);
        Npc(2).dinosaurProp.BeBombAttack(player);
        UseProp(player, PropType.Missile);
        Run(3.6f);
        // 350 is NPC2's starting score, so the shock, the bomb and the missiles took nothing from
        // it.
        Assert.Equal(350, Npc(2).BaseScoreCount);
        Assert.False(Npc(2).dinosaurMove.isFreeze);
        Assert.True(Npc(1).BaseScoreCount < 400);
    }

    [Fact]
    public void RepeatShockExtendsTheFreezeButTakesScoreOnce()
    {
        Npc(1).dinosaurProp.StartElectricShock(player);
        Run(1.5f);
        Npc(1).dinosaurProp.StartElectricShock(player);
        // The repeat shock takes no more score: 40 moved once, NPC1 from 400 to 360 and the player
        // from 300 to 340.
        Assert.Equal(360, Npc(1).BaseScoreCount);
        Assert.Equal(340, player.BaseScoreCount);
        Run(1.5f);
        // The freeze is measured from the second shock: still frozen 1.5 s after it and free by
        // 2.1 s.
        Assert.True(Npc(1).dinosaurMove.isFreeze);
        Run(0.6f);
        Assert.False(Npc(1).dinosaurMove.isFreeze);
    }

    [Fact]
    public void ResetStopsEverythingRunning()
    {
        // The player is shocked by NPC1, which moves 30 of the player's 300 to NPC1 and gives
        // NPC1's 430.
        player.dinosaurProp.StartElectricShock(Npc(1));
        UseProp(player, PropType.Shield);
        UseProp(player, PropType.FlyShoe);
        UseProp(player, PropType.Bomb);
        Npc(1).dinosaurProp.AddProp();
        player.dinosaurProp.Reset();
        Npc(1).dinosaurProp.Reset();
        Assert.False(player.dinosaurProp.isShield || player.dinosaurMove.isSpeedup || player.dinosaurMove.isFreeze);
        Npc(1).dinosaurProp.curPropType = PropType.Shield;
        Run(5);
        // After Reset, NPC1 must not fire the shield it is given, and no bomb from before the
        // Reset may still land on it.
        Assert.Equal(PropType.Shield, Npc(1).dinosaurProp.curPropType);
        Assert.Equal(430, Npc(1).BaseScoreCount);
    }
}
