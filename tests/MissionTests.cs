/*
 * Tests MissionMgr and PlayerData against a fresh save. Each constructor deletes the saved file
 * and zeroes the last refresh time, so RefreshMission always draws a new set of three shown
 * missions. The tests then count prop use, refresh on the same day and on a new day, swap one
 * shown mission, keep a best value, and save and reload player data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    private MissionParam missions;

    public MissionTests()
    {
        // Deleting the file first means the data from GetMissionData and each new PlayerData start
        // from defaults, not from an earlier test's save.
        File.Delete(Path.Combine(Application.persistentDataPath, "PlayerData.json"));
        missions = SingletonBase<PlayerData>.Instance.GetMissionData();
        // A zero timestamp can't fall on today, so the next refresh is forced to draw.
        missions.lastRefreshTS = 0;
        MissionMgr.Instance.RefreshMission();
    }

    private static MissionItemInfoParam Item(int id)
    {
        return SingletonBase<PlayerData>.Instance.GetMissionItemInfo(id);
    }

    [Fact]
    public void UsingAPropCountsAndTheMissionsSurviveARestart()
    {
        // The set drops duplicates, so a count of 3 shows that the three shown ids differ.
        Assert.Equal(3, new HashSet<int>(missions.curMissionIdList).Count);
        UseProp(player, PropType.Shield);
        foreach (int id in missions.curMissionIdList)
        {
            Assert.Equal(1, Item(id).count);
        }
        // The red dot is expected to be lit exactly when mission 1 is among those shown, after one
        // use.
        Assert.Equal(missions.curMissionIdList.Contains(1), MainMenuPanel.Instance.missionRedDot.activeSelf);
        // Quitting is expected to save, so a new PlayerData reading the file sees the same ids and
        // counts.
        EngineLoop.Quit();
        PlayerData loaded = new PlayerData();
        Assert.Equal(missions.curMissionIdList, loaded.missionData.curMissionIdList);
        Assert.Equal(1, loaded.GetMissionItemInfo(missions.curMissionIdList[0]).count);
    }

    [Fact]
    public void SameDayKeepsTheMissionsANewDayDrawsAgain()
    {
        MissionMgr.Instance.CheckMission(MissionType.UseProp, 2);
        MissionMgr.Instance.RefreshMission();
        // A refresh on the same day keeps both the missions and their progress, so the count of 2
        // is still there.
        Assert.Equal(2, Item(missions.curMissionIdList[0]).count);
        // Moving the last refresh to yesterday makes the next refresh a new day: it is expected to
        // stamp today and reset all four missions.
        missions.lastRefreshTS = Util.DateTime2TimeStamp(DateTime.Now.AddDays(-1));
        MissionMgr.Instance.RefreshMission();
        Assert.True(Util.IsSameDay(Util.TimeStamp2DateTime(missions.lastRefreshTS), DateTime.Now));
        Assert.Equal(4, missions.misisonList.Count);
        Assert.True(missions.misisonList.TrueForAll(item => item.count == 0 && !item.isFinish));
    }

    [Fact]
    public void RefreshItemSwapsInTheMissionNotShownInTheSameSlot()
    {
        int old = missions.curMissionIdList[1];
        MissionMgr.Instance.CheckMission(MissionType.UseProp, 5);
        MissionMgr.Instance.RefreshItem(old);
        // The four mission ids sum to 10 (1+2+3+4), so the three shown plus the swapped-out one
        // cover all four, and the newcomer is the one not shown before.
        Assert.Equal(10, missions.curMissionIdList[0] + missions.curMissionIdList[1] + missions.curMissionIdList[2] + old);
        Assert.Equal(0, Item(old).count);
        Assert.False(Item(old).isFinish);
        // Slot 0 was not swapped, so it keeps its count of 5, while the swapped mission is reset.
        Assert.Equal(5, Item(missions.curMissionIdList[0]).count);
    }

    [Fact]
    public void BestValueCountingKeepsTheHighestAndFinishesAtTarget()
    {
        int id = missions.curMissionIdList[0];
        MissionItemInfoParam item = Item(id);
        // With false the count keeps the highest value given, not a running sum: 12 then 3 leaves
        // 12, not 15.
        MissionMgr.Instance.CheckMission(MissionType.UseProp, 12, false);
        MissionMgr.Instance.CheckMission(MissionType.UseProp, 3, false);
        Assert.Equal(12, item.count);
        Assert.True(item.isFinish && MissionMgr.Instance.CheckMissionFinish());
        Assert.True(MainMenuPanel.Instance.missionRedDot.activeSelf);
        // Once every shown reward is taken, no finished mission is left waiting.
        foreach (int shown in missions.curMissionIdList)
        {
            Item(shown).isGetReward = true;
        }
        Assert.False(MissionMgr.Instance.CheckMissionFinish());
    }

    [Fact]
    public void PlayerDataSavesAndLoadsAndAFirstStartHasDefaults()
    {
        // The file was deleted in the constructor, so this is a first start with default settings
        // and empty lists.
        PlayerData first = new PlayerData();
        Assert.Equal(1f, first.settingData.musicVol);
        Assert.Equal(DevicesQualityLevel.UnKnow, first.settingData.detectQualityLevel);
        Assert.Empty(first.missionData.curMissionIdList);
        first.settingData.musicVol = 0.5f;
        first.guideData.GuideFinishIds.Add(7);
        first.drawData.bestAwards.Add(3);
        first.missionData.curMissionIdList.Add(2);
        first.Save();
        PlayerData loaded = new PlayerData();
        Assert.Equal(0.5f, loaded.settingData.musicVol);
        Assert.Equal(new int[] { 7 }, loaded.guideData.GuideFinishIds);
        Assert.Equal(new int[] { 3 }, loaded.drawData.bestAwards);
        Assert.Equal(new int[] { 2 }, loaded.missionData.curMissionIdList);
    }
}
