/*
 * Holds the match state, its countdown and the dinosaurs, which each DinosaurControllerBase adds
 * in its Start. Start sets up GamePSPool and the time; while playing, Update counts the time down
 * and LateUpdate ticks the pool. SetPause switches the state and the pool together.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The match: its state, its time and its dinosaurs. Its Start is the game's start.
/// </summary>
public class GameMgr : MonoSingletonBase<GameMgr>
{
    public GameState gameState = GameState.Playing;
    public float maxGamePlayTime = 180;
    public float leftGamePlayTime;
    public List<DinosaurControllerBase> dinosourList = new List<DinosaurControllerBase>();

    private void Start()
    {
        GamePSPool.Instance.Init();
        gameState = GameState.Playing;
        leftGamePlayTime = maxGamePlayTime;
    }

    private void Update()
    {
        if (gameState == GameState.Playing)
        {
            // Clamped so the time stops at 0 instead of going negative; reaching 0 does not change
            // gameState here.
            leftGamePlayTime = Mathf.Clamp(leftGamePlayTime - Time.deltaTime, 0, maxGamePlayTime);
        }
    }

    private void LateUpdate()
    {
        if (gameState == GameState.Playing)
        {
            GamePSPool.Instance.LateUpdateFrame(Time.deltaTime);
        }
    }

    /// <summary>
    /// 0-based place by score, highest first.
    /// </summary>
    public int GetCurRank(DinosaurControllerBase dinosaur)
    {
        // Counts only strictly higher scores, so ties share a place: with scores 400, 400 and 300,
        // both 400s are rank 0 and 300 is rank 2.
        int rank = 0;
        foreach (DinosaurControllerBase other in dinosourList)
        {
            if (other.BaseScoreCount > dinosaur.BaseScoreCount)
            {
                rank++;
            }
        }
        return rank;
    }

    public void SetPause(bool isPause)
    {
        // Pausing also pauses the pool's effects.
        gameState = isPause ? GameState.Pause : GameState.Playing;
        GamePSPool.Instance.GamePause(isPause);
    }

    private void OnApplicationQuit()
    {
        // Saves the player's data when the application quits.
        SingletonBase<PlayerData>.Instance.Save();
    }
}
