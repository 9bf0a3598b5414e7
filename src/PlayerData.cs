/*
 * Keeps the player's saved data as one JSON file under the persistent data path. The constructor
 * fills this object from the file when it exists, and Save writes the whole object back.
 */
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The player's saved data, loaded from its file when made and written by Save.
/// </summary>
public class PlayerData
{
    public MissionParam missionData = new MissionParam();
    public SettingDataParam settingData = new SettingDataParam();
    public GuideDataParam guideData = new GuideDataParam();
    public DrawParam drawData = new DrawParam();

    public PlayerData()
    {
        if (File.Exists(GetFilePath()))
        {
            // PopulateObject fills this instance in place, so fields missing from the file keep
            // their defaults.
            JsonConvert.PopulateObject(File.ReadAllText(GetFilePath()), this);
        }
    }

    public MissionParam GetMissionData()
    {
        return missionData;
    }

    public MissionItemInfoParam GetMissionItemInfo(int id)
    {
        // Gives null when no mission has this id, and the first one when several share it.
        return missionData.misisonList.Find(item => item.id == id);
    }

    public void Save()
    {
        File.WriteAllText(GetFilePath(), JsonConvert.SerializeObject(this));
    }

    private static string GetFilePath()
    {
        return Path.Combine(Application.persistentDataPath, "PlayerData.json");
    }
}
