using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game timers, stepped by Update and standing still while the game is paused. Ids start at 1, so
/// 0 can mean no timer.
/// </summary>
public class TimerMgr : MonoSingletonBase<TimerMgr>
{
    private class Timer
    {
        public long id;
        public float leftTime;
        public float interval;
        public int count;
        public Action onTick;
        public Action onComplete;
    }

    private long lastId;
    private List<Timer> timerList = new List<Timer>();

    public static long StartSimpletTimer(float delay, Action onComplete)
    {
        return StartRepeatTimer(delay, 0, 1, onComplete, null);
    }

    /// <summary>
    /// Calls onTick after delay, then every interval, count times in all, then onComplete.
    /// </summary>
    public static long StartRepeatTimer(float delay, float interval, int count, Action onTick, Action onComplete)
    {
        Timer timer = new Timer();
        timer.id = ++Instance.lastId;
        timer.leftTime = delay;
        timer.interval = interval;
        timer.count = count;
        timer.onTick = onTick;
        timer.onComplete = onComplete;
        Instance.timerList.Add(timer);
        return timer.id;
    }

    public static void StopTimer(long id)
    {
        Instance.timerList.RemoveAll(timer => timer.id == id);
    }

    private void Update()
    {
        if (GameMgr.Instance.gameState == GameState.Pause)
        {
            return;
        }
        foreach (Timer timer in timerList.ToArray())
        {
            // A callback may have stopped this timer earlier in the frame.
            if (!timerList.Contains(timer))
            {
                continue;
            }
            timer.leftTime -= Time.deltaTime;
            if (timer.leftTime > 0)
            {
                continue;
            }
            timer.leftTime += timer.interval;
            timer.count--;
            if (timer.count <= 0)
            {
                timerList.Remove(timer);
            }
            if (timer.onTick != null)
            {
                timer.onTick();
            }
            if (timer.count <= 0 && timer.onComplete != null)
            {
                timer.onComplete();
            }
        }
    }
}
