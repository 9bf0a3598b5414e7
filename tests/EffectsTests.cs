/*
 * Exercises GamePSPool and pausing. The first test plays a named effect with a 0.5 s delay and
 * follows it through showing, lasting a second, going back to the pool, being handed out again,
 * early recycling and an unknown name. The second pauses in the middle of a net freeze and a
 * playing effect, and compares a text snapshot of the scene before and after.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
    [Fact]
    public void EffectShowsAfterItsDelayAndGoesBackToThePool()
    {
        Vector3 position = new Vector3(1, 2, 3);
        // The arguments are the effect name, 1, no parent, a 0.5 s delay, a position, a scale of 2
        // and a zero rotation; the test checks the delay, the position and the scale.
        ParticleSystem ps = GamePSPool.Instance.PlayPS(new GamePSParam("MoGuYun", 1, null, 0.5f, position, Vector3.one * 2, Vector3.zero));
        Run(0.4f);
        Assert.False(ps.gameObject.activeSelf);
        Run(0.2f);
        Assert.True(ps.gameObject.activeSelf && ps.isPlaying);
        Assert.True(ps.transform.position == position && ps.transform.localScale == Vector3.one * 2);
        Run(1);
        Assert.False(ps.gameObject.activeSelf);
        // The pool is expected to return the same instance that went back inactive rather than
        // making a second one.
        ParticleSystem other = GamePSPool.Instance.PlayPS(new GamePSParam("MoGuYun", 5, position));
        Assert.Same(ps, other);
        Run(0.1f);
        // TryRecycle gives true only while an instance of that name is active; the second call
        // finds none left.
        Assert.True(GamePSPool.Instance.TryRecycle("MoGuYun"));
        Assert.False(other.gameObject.activeSelf);
        Assert.False(GamePSPool.Instance.TryRecycle("MoGuYun"));
        Assert.Null(GamePSPool.Instance.PlayPS(new GamePSParam("Nothing", 1, position)));
    }

    [Fact]
    public void PauseHoldsTimeMovesScoresAndEffects()
    {
        Input.SetAxisRaw("Horizontal", 1);
        UseProp(player, PropType.ElectricityNet);
        // 2.2 s puts the NPCs inside the net's freeze, so the pause catches both positions and
        // freeze flags mid-effect.
        Run(2.2f);
        ParticleSystem ps = GamePSPool.Instance.PlayPS(new GamePSParam("MoGuYun", 1, Vector3.zero));
        Run(0.1f);
        GameMgr.Instance.SetPause(true);
        float time = GameMgr.Instance.leftGamePlayTime;
        string before = Screen();
        // Five paused seconds are far longer than the one-second effect, yet it must stay active
        // and only stop playing.
        Run(5);
        Assert.Equal(time, GameMgr.Instance.leftGamePlayTime);
        Assert.Equal(before, Screen());
        Assert.True(ps.gameObject.activeSelf && !ps.isPlaying);
        GameMgr.Instance.SetPause(false);
        Assert.True(ps.isPlaying);
        Run(2);
        Assert.NotEqual(before, Screen());
        Assert.False(ps.gameObject.activeSelf);
    }

    /// <summary>
    /// Snapshot of what a pause should hold still: the helicopter's z, then each dinosaur's x,
    /// score and freeze flag run together.
    /// </summary>
    private string Screen()
    {
        Vector3 helicopter = scene.helicopter.transform.position;
        string text = helicopter.z + " ";
        foreach (DinosaurControllerBase dinosaur in scene.dinosaurs)
        {
            text += dinosaur.transform.position.x + " " + dinosaur.BaseScoreCount + dinosaur.dinosaurMove.isFreeze;
        }
        return text;
    }
}
