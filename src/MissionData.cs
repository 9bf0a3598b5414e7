using System;
using System.Collections.Generic;

/// <summary>
/// The Mission table: id (1 to the row count), missionType, targetCount.
/// </summary>
public class MissionData
{
    private Dictionary<int, string[]> table = Util.LoadTable("Data/Mission");

    public int GetDataRow()
    {
        return table.Count;
    }

    public MissionType GetMissionType(int id)
    {
        return (MissionType)Enum.Parse(typeof(MissionType), table[id][1]);
    }

    public int GetTargetCount(int id)
    {
        return int.Parse(table[id][2]);
    }
}
