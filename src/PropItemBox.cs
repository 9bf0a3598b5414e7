/*
 * A prop box that appears at random on the planet and grants a prop when destroyed. Refresh shows
 * it with probability 0.5 during the first 45 seconds of play and 0.8 afterwards; otherwise the
 * box stays hidden and Update retries every 30 unpaused seconds. Hits subtract the attacker's
 * attack from curHp. At zero or below, BeDestory hides the box, restarts the retry timer, gives
 * the attacker's dinosaur a prop, and plays a sound for non-NPC owners as well as a pooled effect.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;
using PathologicalGames;

public class PropItemBox : PlanetObjBase
{
    private long refreshTimer;

    private float[] probabilityArr = new float[] {0.5f, 0.8f}; // 开始随机值低，后期会相对随机值高

    public ParticleSystem particle;
    public GameObject boxGo;

    private float curRefreshTime;
    private bool refreshUpdate;

    private void Start()
    {
        // Boxes start hidden and wait for PlanetObjMgr to call Refresh.
        gameObject.SetActive(false);
        PlanetObjMgr.Instance.RegisterPropItem(this);
    }

    public void Refresh()
    {
        refreshTimer = 0;
        // For example, a roll of 0.6 shows the box after 45 seconds of play but not before.
        if (Random.value <= GetProbability())
        {
            SetData();
            gameObject.SetActive(true);
            particle.Play();
            // The particle burst plays first and the box mesh appears 0.15 s later.
            boxGo.SetActive(false);
            TimerMgr.StartSimpletTimer(0.15f, () =>
            {
                boxGo.SetActive(true);
            });
            // A shown box stops the retry countdown until it is destroyed.
            refreshUpdate = false;
        }
        else
        {
            gameObject.SetActive(false);
            StartRefreshTimer();
        }
    }

    private void StartRefreshTimer()
    {
        curRefreshTime = 0;
        refreshUpdate = true;
    }

    public void Reset()
    {
        gameObject.SetActive(false);
    }

    public void Update()
    {
        // Counting is suspended only in the Pause state, and only while a retry is pending.
        if (GameMgr.Instance.gameState == GameState.Pause||!refreshUpdate) return;
        curRefreshTime += Time.deltaTime;
        if (curRefreshTime >= 30)
        {
            Refresh();
        }
    }
    private float GetProbability()
    {
        // Elapsed time is max minus left. For example, max 180 and left 150 give 30, which is
        // under 45, so 0.5 is used.
        if (GameMgr.Instance.maxGamePlayTime - GameMgr.Instance.leftGamePlayTime < 45)
            return probabilityArr[0];
        return probabilityArr[1];
    }

    public override void Init()
    {
        // Runs once; BeHit and BeDestory call it so a box hit before Init still has its data.
        if (isInit) return;
        isInit = true;
        transform.localScale = Vector3.one;
        SetData();
    }

    public override void BeHit(Vector3 direction, DinosaurMove atker)
    {
        Init();

        curAttacker = atker;
        curHp -= curAttacker.attack;
        hitTimes++;
        if (curHp <= 0)
        {
            BeDestory(curAttacker);
            return;
        }
    }

    public override void BeDestory(DinosaurMove atker)
    {
        Init();

        gameObject.SetActive(false);
        StartRefreshTimer();

        if (atker != null) atker.RemoveAttackObject(this);
        DinosaurControllerBase dinosaour = atker.dinosourController;
        dinosaour.dinosaurProp.AddProp();
        curAttacker = null;
        
        if (!dinosaour.isNpc)
        {
            string soundName = SingletonBase<PlanetObjData>.Instance.GetSoundName(id);
            if(!string.IsNullOrEmpty(soundName))
            {
                // The configured sound name must match a SoundName member exactly, or Enum.Parse
                // throws.
                SoundName curSoundName = (SoundName) Enum.Parse(typeof(SoundName),soundName);
                PlanetObjMgr.Instance.PlayIntervalSound(curSoundName);
            }
        }
        var ps = new GamePSParam("DaoJu_Box_02",2F,transform.position);
        GamePSPool.Instance.PlayPS(ps);
    }
}
