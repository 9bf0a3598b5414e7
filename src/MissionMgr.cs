/*
 * Maintains the player's daily missions stored in PlayerData. RefreshMission, run from Init, does
 * nothing on the same calendar day as lastRefreshTS. Otherwise it draws ShowMissionCount distinct
 * ids and rebuilds one progress record per mission row. CheckMission advances active missions of a
 * type, RefreshItem swaps one active mission for an inactive one, and CheckMissionFinish reports
 * whether any active mission still waits for its reward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionMgr:MonoSingletonBase<MissionMgr>
{
    /// <summary>
    /// The draw removes each picked id, so the mission table needs at least this many rows.
    /// </summary>
    public const int ShowMissionCount = 3;
    public override void Init()
    {
        RefreshMission();
    }

    public void RefreshMission()
    {
        MissionParam missionInfo = SingletonBase<PlayerData>.Instance.GetMissionData();
        bool needRefresh = false;
        // Compares calendar days in local time, so the refresh happens on the first call after
        // midnight.
        if(!Util.IsSameDay(Util.TimeStamp2DateTime(missionInfo.lastRefreshTS),DateTime.Now))
        {
            needRefresh = true;
        }
        if (!needRefresh)
        {
            return;
        }
        int missionCount = SingletonBase<MissionData>.Instance.GetDataRow();
        List<int> missionIdList = new List<int>();
        for (int i = 1; i <= missionCount; i++)
        {
            missionIdList.Add(i);
        }

        List<int> curTaskIdList = new List<int>();
        for (int i = 0; i < ShowMissionCount; i++)
        {
            // Draws without replacement. With 5 rows the list starts as 1..5; picking index 2
            // takes id 3 and leaves 1, 2, 4, 5.
            int index = UnityEngine.Random.Range(0, missionIdList.Count);
            int missionId = missionIdList[index];
            curTaskIdList.Add(missionId);
            missionIdList.RemoveAt(index);
        }

        int curTime = Util.DateTime2TimeStamp(DateTime.Now);
        missionInfo.lastRefreshTS = curTime;
        missionInfo.curMissionIdList = curTaskIdList;
        // Every row id from 1 to the row count gets a fresh record, active or not, so all progress
        // resets daily.
        missionInfo.misisonList.Clear();
        for (int i = 1; i <= missionCount; i++)
        {
            var missionItemInfo = new MissionItemInfoParam();
            missionItemInfo.id = i;
            missionItemInfo.count = 0;
            missionItemInfo.missionType = SingletonBase<MissionData>.Instance.GetMissionType(i);
            missionItemInfo.refreshTS = curTime;
            missionItemInfo.isGetReward = false;
            missionItemInfo.getRewardTS = 0;
            missionItemInfo.isFinish = false;
            missionItemInfo.targetCount = SingletonBase<MissionData>.Instance.GetTargetCount(i);
            missionInfo.misisonList.Add(missionItemInfo);
        }
    }

    public void RefreshItem(int curMissionId)
    {
        MissionParam missionInfo = SingletonBase<PlayerData>.Instance.GetMissionData();
        int missionCount = SingletonBase<MissionData>.Instance.GetDataRow();
        List<int> missionIdList = new List<int>();
        for (int i = 1; i <= missionCount; i++)
        {
            // Candidates exclude the mission being replaced and every currently active id, so no
            // id becomes active twice.
            if(i == curMissionId) continue;
            if (missionInfo.curMissionIdList.IndexOf(i) < 0)
            {
                missionIdList.Add(i);
            }
        }
        int randomIndex = UnityEngine.Random.Range(0, missionIdList.Count);
        int randomMissionId = missionIdList[randomIndex];
        MissionItemInfoParam info = SingletonBase<PlayerData>.Instance.GetMissionItemInfo(curMissionId);
        // Only the replaced mission's record is reset; the incoming mission keeps whatever
        // progress its record already has.
        ResetMissionItemInfo(info);
        // curMissionId must be active, otherwise IndexOf returns -1 and the assignment fails.
        int index = missionInfo.curMissionIdList.IndexOf(curMissionId);
        missionInfo.curMissionIdList[index] = randomMissionId;
    }

    public void CheckMission(MissionType missionType, int count = 1,bool isAdd =true)
    {
        MissionParam missionparam = SingletonBase<PlayerData>.Instance.GetMissionData();
        for (int i = 0; i < missionparam.misisonList.Count; i++)
        {
            var modelItem = missionparam.misisonList[i];
            int id = modelItem.id;
            if (missionparam.curMissionIdList.IndexOf(id) < 0)
            {
                // Progress only counts toward the missions currently shown.
                continue;
            }

            if (modelItem.missionType == missionType)
            {
                if (isAdd)
                {
                    modelItem.count += count;
                }
                else
                {
                    // Non-additive reports keep the highest value. With a count of 3, a report of
                    // 5 sets it to 5, and a report of 2 leaves it at 3.
                    if(count > modelItem.count)
                        modelItem.count = count;
                }
                // isFinish is set again and the red dot refreshed on every call while the count
                // stays at or above the target.
                if (modelItem.count >= modelItem.targetCount)
                {
                    modelItem.isFinish = true;
                    RefreshFinishUI();
                }
            }
        }
    }

    private void RefreshFinishUI()
    {
        MainMenuPanel.Instance.RefreshMissionRedDot();
    }
    
    public bool CheckMissionFinish()
    {
        MissionParam missionparam = SingletonBase<PlayerData>.Instance.GetMissionData();
        for (int i = 0; i < missionparam.curMissionIdList.Count; i++)
        {
            int missionId = missionparam.curMissionIdList[i];
            var modelItem = SingletonBase<PlayerData>.Instance.GetMissionItemInfo(missionId);
            // Counts only missions that are finished and whose reward has not been claimed.
            if (modelItem.isFinish && modelItem.isGetReward == false)
                return true;
        }

        return false;
    }

    private void ResetMissionItemInfo(MissionItemInfoParam info)
    {
        info.count = 0;
        info.refreshTS = Util.DateTime2TimeStamp(DateTime.Now);
        info.isGetReward = false;
        info.getRewardTS = 0;
        info.isFinish = false;
    }
}
