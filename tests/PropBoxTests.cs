/*
 * Tests the prop box and prop drawing: the player walking into the box, the eligible prop lists
 * and weights, an NPC's delayed use of its prop, and the box's 30-second respawn rolls, which stop
 * while paused.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PropBoxTests : GameTest
{
    [Fact]
    public void PlayerWalksIntoTheBoxBreaksItAndHoldsAProp()
    {
        Assert.True(scene.box.gameObject.activeSelf);
        Input.SetAxisRaw("Horizontal", 1);
        // Holding right for 3 s carries the player into the box, which breaks and hands over a
        // prop shown on the player's button.
        Run(3);
        Assert.False(scene.box.gameObject.activeSelf);
        Assert.NotEqual(PropType.None, player.dinosaurProp.curPropType);
        Assert.True(GameUIPanel.Instance.propBtn.activeSelf);
    }

    [Fact]
    public void PropsFollowRankScoreStepAndWeight()
    {
        PropData propData = SingletonBase<PropData>.Instance;
        // The eligible list grows with the arguments: two ids at (0, 0), four at (1, 1) and all
        // five at (3, 2).
        Assert.Equal(new List<int> { 1, 2 }, propData.GetEligiblePropIdList(0, 0));
        Assert.Equal(new List<int> { 1, 2, 3, 4 }, propData.GetEligiblePropIdList(1, 1));
        Assert.Equal(new List<int> { 1, 2, 3, 4, 5 }, propData.GetEligiblePropIdList(3, 2));
        Assert.Equal(PropType.None, propData.GetPropByWeight(new List<int>()));
        Assert.Equal(PropType.Bomb, propData.GetPropByWeight(new List<int> { 4 }));
        // NPC3 is last with 199: ScoreScale 1.99 counts as step 1, so no missile.
        Npc(3).BaseScoreCount = 199;
        HashSet<PropType> drawn = new HashSet<PropType>();
        // With Random seeded, 200 draws are enough to show each of the four allowed types, and
        // never the missile.
        for (int i = 0; i < 200; i++)
        {
            drawn.Add(Npc(3).dinosaurProp.GetRandomProp());
        }
        Assert.Equal(new HashSet<PropType> { PropType.Shield, PropType.FlyShoe, PropType.ElectricityNet, PropType.Bomb }, drawn);
    }

    [Fact]
    public void NpcUsesItsPropOneToFourSecondsLater()
    {
        Npc(2).dinosaurProp.AddProp();
        Assert.NotEqual(PropType.None, Npc(2).dinosaurProp.curPropType);
        // At 0.98 s the NPC must still hold its prop, and by 4.08 s it must have used it, so the
        // wait falls within one to four seconds.
        Run(0.98f);
        Assert.NotEqual(PropType.None, Npc(2).dinosaurProp.curPropType);
        Run(3.1f);
        Assert.Equal(PropType.None, Npc(2).dinosaurProp.curPropType);
        // An NPC's prop must never light the player's prop button.
        Assert.False(GameUIPanel.Instance.propBtn.activeSelf);
    }

    [Fact]
    public void BrokenBoxRollsAgainEvery30SecondsButNotWhilePaused()
    {
        scene.box.BeDestory(player.dinosaurMove);
        GameMgr.Instance.SetPause(true);
        // Forty paused seconds cover more than one 30-second roll, yet the box must stay broken.
        Run(40);
        Assert.False(scene.box.gameObject.activeSelf);
        GameMgr.Instance.SetPause(false);
        // A roll may fail, so up to six 30-second periods are tried. Each one must leave the box
        // hidden at 29.9 s, and the extra 0.2 s crosses the roll time.
        for (int roll = 0; roll < 6 && !scene.box.gameObject.activeSelf; roll++)
        {
            Run(29.9f);
            Assert.False(scene.box.gameObject.activeSelf);
            Run(0.2f);
        }
        Assert.True(scene.box.gameObject.activeSelf);
        Assert.Equal(scene.box.hp, scene.box.curHp);
    }
}
