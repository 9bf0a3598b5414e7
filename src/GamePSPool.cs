/*
 * Plays pooled particle effects described by GamePSParam and manages their lifetime. PlayPS spawns
 * the named prefab hidden, caches its ParticleSystem and Animator, and adds the param to PSList.
 * LateUpdateFrame, which the owner must call each frame, first waits out delayTime, then places,
 * shows and plays the effect. It next counts toward recycleTime and calls Recycle, which despawns
 * it. Awake publishes Instance, and Init must run before PlayPS because it creates the pool
 * reference and the list.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class GamePSPool : MonoBehaviour
{
    public static GamePSPool Instance;

    private SpawnPool gamePSPool;
    /// <summary>
    /// Effects spawned and not yet recycled. An entry whose delayTime is -1 has already been shown;
    /// a non-negative delayTime means it is still waiting.
    /// </summary>
    private List<GamePSParam> PSList;

    private void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        gamePSPool = PoolManager.Pools["GamePSPool"];
        PSList = new List<GamePSParam>();
    }

    public ParticleSystem PlayPS(GamePSParam psParam)
    {
        if(string.IsNullOrEmpty(psParam.psName))
            return null;
        
        Transform psTrans = gamePSPool.Spawn(psParam.psName);

        if (psTrans == null)
        {
            Debug.LogError("No this PS : " + psParam.psName);
            return null;
        }
        // Kept hidden until LateUpdateFrame positions it, so it never shows for a frame at the
        // spawn location.
        psTrans.gameObject.SetActive(false);
        psParam.psTrans = psTrans;
        psParam.ps = psTrans.GetComponent<ParticleSystem>();
        psParam.anim = psTrans.GetComponent<Animator>();
        if(psParam.anim != null)
            psParam.anim.speed = psParam.animSpeed;
        // Counters start at zero so a param reused for another play restarts its delay and
        // lifetime.
        psParam.recycleCountTime = 0;
        psParam.delayCountTime = 0;
        PSList.Add(psParam);
        return psParam.ps;
    }
    public void Recycle(GamePSParam psParam)
    {
        if (psParam == null || psParam.psTrans == null)
        {
            return;
        }
        gamePSPool.Despawn(psParam.psTrans, transform);
        PSList.Remove(psParam);
        // Clears the references so the param holds no despawned transform and LateUpdateFrame
        // treats it as already shown.
        psParam.delayTime = -1;
        psParam.ps = null;
        psParam.psParent = null;
        psParam.psTrans = null;
    }

    public bool TryRecycle(string psName)
    {
        for (int i = 0;i < PSList.Count; i++)
        {
            // Only the first entry with a matching name is recycled per call.
            if (PSList[i].psName.CompareTo(psName) == 0)
            {
                Recycle(PSList[i]);
                return true;
            }
        }
        return false;
    }
    public void GamePause(bool isPause)
    {
        if (isPause)
        {
            // Pausing stops particles and sets animator speed to 0; resuming restores each entry's
            // animSpeed.
            for (int i = PSList.Count - 1; i >= 0; i--)
            {
                if (PSList[i].ps != null)
                    PSList[i].ps.Pause();
                if (PSList[i].anim != null)
                    PSList[i].anim.speed = 0f;
            }
        }
        else
        {
            for (int i = PSList.Count - 1; i >= 0; i--)
            {
                if (PSList[i].ps != null)
                    PSList[i].ps.Play();
                if (PSList[i].anim != null)
                    PSList[i].anim.speed = PSList[i].animSpeed;
            }
        }
    }
    public void LateUpdateFrame(float dt)
    {
        if(PSList == null)
            return;
        // Iterates backwards because Recycle removes entries from PSList during the loop.
        for (int i = PSList.Count - 1; i >= 0; i--)
        {
            if (PSList[i].delayTime >= 0)
            {
                // Example: with delayTime 0.5 and dt 0.2, delayCountTime goes 0.2, 0.4, 0.6, and
                // the effect appears on the fourth frame. With delayTime 0 it appears on the first
                // frame.
                if (PSList[i].delayTime > PSList[i].delayCountTime)
                {
                    PSList[i].delayCountTime += dt;
                    continue;
                }
                if (PSList[i].psParent != null)
                {
                    PSList[i].psTrans.SetParent(PSList[i].psParent);
                }
                // Position, scale and rotation are local, so they apply relative to psParent when
                // one was given.
                PSList[i].psTrans.localPosition = PSList[i].m_pos;
                PSList[i].psTrans.localScale = PSList[i].m_scale;
                PSList[i].psTrans.localEulerAngles = PSList[i].m_rotate;
                PSList[i].psTrans.gameObject.SetActive(true);
                if(PSList[i].ps!=null)
                    PSList[i].ps.Play();

                // Clearing trails stops a reused effect from drawing a streak from its previous
                // position.
                if (PSList[i].needClearTrail)
                    Util.DoForAllChild(PSList[i].psTrans, (obj) =>
                    {
                        TrailRenderer render;
                        if ((render = obj.GetComponent<TrailRenderer>()) != null)
                        {
                            render.Clear();
                        }
                    });
                // Marks the entry as shown, so later frames take the recycle branch.
                PSList[i].delayTime = -1;
            }
            else if (PSList[i].recycleTime >= 0)
            {
                PSList[i].recycleCountTime += dt;
                if (PSList[i].recycleTime <= PSList[i].recycleCountTime)
                {
                    Recycle(PSList[i]);
                }
            }
        }
    }
}

/// <summary>
/// Describes one effect play: its name, optional parent, delay, lifetime, local transform and
/// animator speed, plus the runtime references and counters that GamePSPool fills in.
/// </summary>
public class GamePSParam
{
    public string psName;

    public Transform psParent;
    public float delayTime = 0;
    public float recycleTime = -1;
    public float animSpeed = 1;
    public Vector3 m_pos = Vector3.zero;
    /// <summary>
    /// Defaults to zero, but every shorter constructor passes Vector3.one.
    /// </summary>
    public Vector3 m_scale = Vector3.zero;
    public Vector3 m_rotate = Vector3.zero;

    public Transform psTrans;

    public ParticleSystem ps;
    public Animator anim;

    public float recycleCountTime = -1;
    public float delayCountTime;

    public bool needClearTrail;
    public GamePSParam(string name, float recycletime, Transform psParent, float delaytime, Vector3 pos, Vector3 scale, Vector3 rotate, float animspeed)
    {
        this.psName = name;
        this.recycleTime = recycletime;
        this.delayTime = delaytime;
        this.psParent = psParent;
        this.m_pos = pos;
        this.m_scale = scale;
        this.m_rotate = rotate;
        this.animSpeed = animspeed;
    }
    public GamePSParam(string name, float recycletime, Transform psParent, float delaytime, Vector3 pos, Vector3 scale, Vector3 rotate) : this(name, recycletime, psParent, delaytime, pos, scale, rotate,1) { }
    /// <summary>
    /// Parented effect with no delay, at the parent's origin, at unit scale.
    /// </summary>
    public GamePSParam(string name, float recycletime, Transform psParent) : this(name, recycletime, psParent, 0, Vector3.zero, Vector3.one, Vector3.zero,1) { }

    /// <summary>
    /// Unparented effect placed at pos with no delay; Bomb, Missile and PropItemBox use this form.
    /// </summary>
    public GamePSParam(string name, float recycletime, Vector3 pos) : this(name, recycletime, null, 0, pos, Vector3.one, Vector3.zero, 1) { }
    public GamePSParam(string name, float recycletime, Vector3 pos, Vector3 rotate) : this(name, recycletime, null, 0, pos, Vector3.one, rotate, 1) { }
    public GamePSParam(string name, float recycletime, Transform psParent, float animspeed) : this(name, recycletime, psParent, 0, Vector3.zero, Vector3.one, Vector3.zero, animspeed) { }
}
