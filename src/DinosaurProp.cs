/*
 * Manages the single prop a dinosaur can hold and the timed effects it triggers on itself or
 * others. AddProp picks a prop from the score-and-rank eligible list. A player then triggers
 * UseProp, while an NPC gets a timer that calls it after 1 to 4 seconds. Shield, speedup and
 * electric shock each keep a flag, a timer id and a pooled effect transform, and recasting while
 * active only restarts the timer. Init must run first because it binds the particle pool and the
 * durations, and Reset stops every running timer and releases the effects.
 */
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 恐龙道具管理类
/// </summary>
public class DinosaurProp : MonoBehaviour
{
    /// <summary>
    /// Owner of this component; supplies the NPC flag, movement, score and shield scale used by
    /// every prop.
    /// </summary>
    public DinosaurControllerBase dinosourController;
    /// <summary>
    /// One slot only: a new AddProp overwrites whatever prop was held, and UseProp empties it.
    /// </summary>
    public PropType curPropType = PropType.None;

    public bool isShield = false;
    /// <summary>
    /// Timer ids use 0 to mean no timer running, which is how Reset decides what needs stopping.
    /// </summary>
    private long shieldTimer = 0;
    private Transform shieldTransform;
    private float shieldDuration = 3;

    private bool isSpeedup = false;
    private long speedupTimer = 0;
    private Transform speedupTransform;
    private float speedupDuration = 3;

    private Transform electricityNetTransform;

    private bool isElectricShock = false;
    private long electricShockTimer = 0;
    private Transform electricShockTransform;

    private float electricShockDuration = 3;

    public long bombTimer = 0;

    /// <summary>
    /// Id of the pending NPC auto-use timer, kept so Reset can cancel it before it fires.
    /// </summary>
    private long npcUserPropTimer = 0;  //npc延迟使用道具

    private SpawnPool psPool;

    /// <summary>
    /// 初始化道具管理
    /// </summary>
    public void Init()
    {
        curPropType = PropType.None;
        // The pool must already be registered under this name; every Spawn and Despawn in this
        // class goes through it.
        psPool = PoolManager.Pools["GamePSPool"];
        shieldDuration = BuildSetting.Instance.shieldDuration;
        speedupDuration = BuildSetting.Instance.speedupDuration;
        electricShockDuration = BuildSetting.Instance.electricShockDuration;
    }

    /// <summary>
    /// 获得随机道具
    /// </summary>
    public void AddProp()
    {
        PropType propType = GetRandomProp();
        curPropType = propType;
        // Only a human player gets UI refresh, analytics and sound; an NPC instead schedules its
        // own use.
        if (!dinosourController.isNpc)
        {
            GameUIPanel.Instance.RefreshProp();
            CollectInfoEvent.SendEvent(EventType.Get_Prop, new string[] { "Name", curPropType.ToString() });
        }
        else
        {
            // The integer overload excludes the upper bound, so the delay is a whole 1, 2, 3 or 4
            // seconds.
            float randomTime = UnityEngine.Random.Range(1, 5);
            npcUserPropTimer = TimerMgr.StartSimpletTimer(randomTime, NPCUseProp);
        }
        if (!dinosourController.isNpc)
        {
            AudioManager.Instance.PlaySound(SoundName.PropItemBox);
        }
    }

    //npc使用道具
    private void NPCUseProp()
    {
        UseProp();
    }

    /// <summary>
    /// 启用道具
    /// </summary>
    public void UseProp()
    {
        if (curPropType == PropType.None)
        {
            return;
        }
        switch (curPropType)
        {
            case PropType.Shield:
                StartShield();
                break;
            case PropType.FlyShoe:
                StartSpeedup();
                break;
            case PropType.ElectricityNet:
                StartElectricityNet();
                break;
            case PropType.Bomb:
                StartBomb();
                break;
            case PropType.Missile:
                StartMissile();
                break;
        }
        // Cleared after the switch, so a prop is consumed even if its type matched no case.
        curPropType = PropType.None;
        if (!dinosourController.isNpc)
        {
            MissionMgr.Instance.CheckMission(MissionType.UseProp, 1, true);
        }
    }

    /// <summary>
    /// 根据分数进度 随机一个道具
    /// </summary>
    /// <returns></returns>
    public PropType GetRandomProp()
    {
        // Truncated to int before lookup, so a scale of 2.9 is treated as 2.
        int scoreScale = (int)dinosourController.ScoreScale;
        int rankIndex = GameMgr.Instance.GetCurRank(dinosourController);

        List<int> propIdList = SingletonBase<PropData>.Instance.GetEligiblePropIdList(rankIndex, scoreScale);
        return SingletonBase<PropData>.Instance.GetPropByWeight(propIdList);
    }

    /// <summary>
    /// 重置道具
    /// </summary>
    public void Reset()
    {
        curPropType = PropType.None;
        // Stopping the pending NPC use first keeps an old timer from consuming a prop picked after
        // reset.
        if (npcUserPropTimer != 0)
        {
            TimerMgr.StopTimer(npcUserPropTimer);
            npcUserPropTimer = 0;
        }
        // StopShield, StopSpeedup and StopElectricShock zero their own timer ids, so each release
        // here runs at most once per activation.
        if (shieldTimer != 0)
        {
            TimerMgr.StopTimer(shieldTimer);
            StopShield();
        }

        if (speedupTimer != 0)
        {
            TimerMgr.StopTimer(speedupTimer);
            StopSpeedup();
        }

        if (bombTimer != 0)
        {
            TimerMgr.StopTimer(bombTimer);
            bombTimer = 0;
        }
        if (electricShockTimer != 0)
        {
            TimerMgr.StopTimer(electricShockTimer);
            StopElectricShock();
        }
    }

    #region Prop

    #region 道具：Shield
    /// <summary>
    /// 启用道具:护盾
    /// </summary>
    private void StartShield()
    {
        if (!dinosourController.isNpc)
        {
            AudioManager.Instance.PlaySound(SoundName.Shield);
        }
        // Recasting while shielded only restarts the full duration; the effect already spawned is
        // reused, not duplicated.
        if (isShield)
        {
            TimerMgr.StopTimer(shieldTimer);
            shieldTimer = TimerMgr.StartSimpletTimer(shieldDuration, StopShield);
        }
        else
        {
            isShield = true;
            shieldTimer = TimerMgr.StartSimpletTimer(shieldDuration, StopShield);

            // Effect size depends on the dinosaur species, looked up by its id.
            float scale = SingletonBase<SelfAnimalData>.Instance.GetSheildScale(dinosourController.infoData.dinosourId);

            shieldTransform = psPool.Spawn("Shield");
            shieldTransform.SetParent(transform);
            shieldTransform.localPosition = Vector3.zero;
            shieldTransform.localScale = new Vector3(scale, scale, scale);
            shieldTransform.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭护盾
    /// </summary>
    private void StopShield()
    {
        isShield = false;
        TimerMgr.StopTimer(shieldTimer);
        shieldTimer = 0;

        // The effect is moved back under the pool before despawning, so it no longer follows this
        // dinosaur.
        shieldTransform.SetParent(psPool.transform);
        psPool.Despawn(shieldTransform);
    }
    #endregion

    #region 道具：Speedup
    /// <summary>
    /// 启用道具:飞行鞋
    /// </summary>
    private void StartSpeedup()
    {
        if (!dinosourController.isNpc)
        {
            AudioManager.Instance.PlaySound(SoundName.Speedup);
        }
        if (isSpeedup)
        {
            TimerMgr.StopTimer(speedupTimer);
            speedupTimer = TimerMgr.StartSimpletTimer(speedupDuration, StopSpeedup);

        }
        else
        {
            isSpeedup = true;
            speedupTimer = TimerMgr.StartSimpletTimer(speedupDuration, StopSpeedup);
            dinosourController.dinosaurMove.SetSpeedup(isSpeedup);

            speedupTransform = psPool.Spawn("Speedup");
            speedupTransform.SetParent(transform);
            speedupTransform.localPosition = Vector3.zero;
            speedupTransform.localRotation = Quaternion.identity;
            speedupTransform.localScale = Vector3.one;
            speedupTransform.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭加速
    /// </summary>
    private void StopSpeedup()
    {
        isSpeedup = false;
        // This runs from the timer callback or from Reset after the timer was stopped, so it only
        // clears the id.
        speedupTimer = 0;

        dinosourController.dinosaurMove.SetSpeedup(isSpeedup);

        speedupTransform.SetParent(psPool.transform);
        psPool.Despawn(speedupTransform);
    }
    #endregion

    #region 道具：ElectricityNet
    /// <summary>
    /// 启用道具:电击网
    /// </summary>
    private void StartElectricityNet()
    {
        electricityNetTransform = psPool.Spawn("ElectricityNet");
        // Placed at a world position and not parented, so the net stays where it was dropped while
        // the caster moves on.
        electricityNetTransform.position = transform.position;
        electricityNetTransform.gameObject.SetActive(true);

        float size = dinosourController.dinosaurMove.bodyScale;
        electricityNetTransform.localScale = new Vector3(size, size, size);

        // The net is told its owner so a hit can credit the caster.
        electricityNetTransform.GetComponent<ElectricityNetCheck>().Setup(dinosourController);
    }

    /// <summary>
    /// 中电击网
    /// </summary>
    /// <param name="attackDinosaur"></param>
    public void StartElectricShock(DinosaurControllerBase attackDinosaur)
    {
        // An active shield blocks the shock completely, with no freeze and no score loss.
        if (isShield)
        {
            return;
        }
        // A repeat hit while frozen only extends the freeze; the points are taken once per shock,
        // not per hit.
        if (isElectricShock)
        {
            TimerMgr.StopTimer(electricShockTimer);
            electricShockTimer = TimerMgr.StartSimpletTimer(electricShockDuration, StopElectricShock);

        }
        else
        {
            isElectricShock = true;
            electricShockTimer = TimerMgr.StartSimpletTimer(electricShockDuration, StopElectricShock);
            dinosourController.dinosaurMove.SetFreeze(true);

            var buff = new GamePSParam("BUFF_DianWang_ShouJi02", 1, this.transform, 0);
            GamePSPool.Instance.PlayPS(buff);

            electricShockTransform = psPool.Spawn("BUFF_DianWang_Suo");
            electricShockTransform.SetParent(transform);
            electricShockTransform.localPosition = Vector3.zero;
            electricShockTransform.localScale = Vector3.one;
            electricShockTransform.gameObject.SetActive(true);

            float attackPercent = BuildSetting.Instance.electricAttackPercent;
            // Truncated product, e.g. BaseScoreCount 250 with a percent of 0.1 gives 25, moved
            // from the victim to the attacker.
            int attackVal = (int)(dinosourController.BaseScoreCount * attackPercent);

            dinosourController.SubAttackByProp(attackVal);
            attackDinosaur.AddAttackByProp(attackVal);
            // Sound plays if either side is a human player, so NPC-versus-NPC hits stay silent.
            if (!dinosourController.isNpc || !attackDinosaur.isNpc)
            {
                AudioManager.Instance.PlaySound(SoundName.ElectricityNet_Hit);
            }
        }
    }

    /// <summary>
    /// 停止电击
    /// </summary>
    private void StopElectricShock()
    {
        isElectricShock = false;
        electricShockTimer = 0;
        dinosourController.dinosaurMove.SetFreeze(false);

        electricShockTransform.SetParent(psPool.transform);
        psPool.Despawn(electricShockTransform);
    }
    #endregion

    #region 道具：Bomb
    /// <summary>
    /// 启用道具:臭弹
    /// </summary>
    private void StartBomb()
    {
        // The id is kept so Reset can stop the sequence; each tick drops a Bomb at the dinosaur's
        // current position, owned by this controller.
        bombTimer = TimerMgr.StartRepeatTimer(0, 0.5f, 5, () =>
        {
            Transform bomb = psPool.Spawn("Bomb");
            bomb.position = transform.position;
            bomb.gameObject.SetActive(true);
            bomb.GetComponent<Bomb>().Setup(dinosourController);
        }, null);
    }

    /// <summary>
    /// 中臭弹
    /// </summary>
    public void BeBombAttack(DinosaurControllerBase attackDinosaur)
    {
        // Unlike the shock, each bomb hit transfers points again, with no freeze and no refresh
        // window.
        if (isShield)
        {
            return;
        }
        //扣除抢走的积分
        float attackPercent = BuildSetting.Instance.bombAttackPercent;
        int attackVal = (int)(dinosourController.BaseScoreCount * attackPercent);

        dinosourController.SubAttackByProp(attackVal);
        attackDinosaur.AddAttackByProp(attackVal);
    }

    /// <summary>
    /// 回收道具
    /// </summary>
    /// <param name="prop"></param>
    public void RecycleProp(PropBase prop)
    {
        // Despawns directly without reparenting, unlike the timed effects.
        psPool.Despawn(prop.transform);
    }
    #endregion

    #region 道具：Missile
    /// <summary>
    /// 启用道具:导弹
    /// </summary>
    private void StartMissile()
    {
        // One missile rises from the caster, then one is placed on each of the two nearest other
        // dinosaurs.
        int missileCount = 2;
        List<DinosaurControllerBase> dinosourList = GetCloserOtherDinosaurList();

        var missile = psPool.Spawn("Missile");
        missile.position = transform.position;
        missile.gameObject.SetActive(true);
        missile.GetComponent<Missile>().SetMoveup(dinosourController);

        for (int i = 0; i < missileCount; i++)
        {
            Transform missile2 = psPool.Spawn("Missile");

            // Index 0 is the closest dinosaur, because the list is sorted by ascending distance.
            missile2.position = dinosourList[i].transform.position;
            missile2.gameObject.SetActive(true);
            missile2.GetComponent<Missile>().Setup(dinosourController);
        }

        if (!dinosourController.isNpc)
        {
            AudioManager.Instance.PlaySound(SoundName.MissileFire);
        }
    }

    /// <summary>
    /// 中导弹
    /// </summary>
    /// <param name="missile"></param>
    public void BeMissileAttack(Missile missile)
    {
        if (isShield)
        {
            return;
        }
        // The owner can be this same dinosaur, when its own missile hits it.
        DinosaurControllerBase attackDinosaur = missile.selfDinosaur;
        //扣除抢走的积分
        float attackPercent = BuildSetting.Instance.missileAttackPercent;
        int attackVal = (int)(dinosourController.BaseScoreCount * attackPercent);

        dinosourController.SubAttackByProp(attackVal);
        // Knockback points from the missile toward this dinosaur.
        Vector3 attakDir = transform.position - missile.transform.position;
        dinosourController.dinosaurMove.BeHitByOtherDinosour(attakDir);

        // Points are still lost on a self-hit, but they are not handed back to the same dinosaur.
        if (attackDinosaur != dinosourController)
        {
            attackDinosaur.AddAttackByProp(attackVal);
        }
    }

    /// <summary>
    /// 获取离自己最近的其他恐龙列表
    /// </summary>
    /// <returns></returns>
    private List<DinosaurControllerBase> GetCloserOtherDinosaurList()
    {
        List<DinosaurControllerBase> dinosourList = new List<DinosaurControllerBase>();

        // Copying first lets the sort reorder a private list rather than GameMgr's shared one;
        // Remove drops the first entry equal to this controller.
        dinosourList.AddRange(GameMgr.Instance.dinosourList);
        dinosourList.Remove(dinosourController);

        // Squared distance gives the same order as distance without a square root.
        dinosourList.Sort(delegate (DinosaurControllerBase a, DinosaurControllerBase b)
        {
            float dis1 = (a.transform.position - (dinosourController.transform.position)).sqrMagnitude;
            float dis2 = (b.transform.position - (dinosourController.transform.position)).sqrMagnitude;
            return dis1.CompareTo(dis2);
        });

        return dinosourList;
    }
    #endregion

    #endregion

}
