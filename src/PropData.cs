using System;
using System.Collections.Generic;

/// <summary>
/// The Prop table: id, propType, weight, minRank, minScoreScale.
/// </summary>
public class PropData
{
    private Dictionary<int, string[]> table = Util.LoadTable("Data/Prop");

    /// <summary>
    /// Ids of the props that a dinosaur at this 0-based rank and whole score step may get.
    /// </summary>
    public List<int> GetEligiblePropIdList(int rankIndex, int scoreScale)
    {
        List<int> idList = new List<int>();
        foreach (KeyValuePair<int, string[]> row in table)
        {
            if (rankIndex >= int.Parse(row.Value[3]) && scoreScale >= int.Parse(row.Value[4]))
            {
                idList.Add(row.Key);
            }
        }
        return idList;
    }

    /// <summary>
    /// One of the props, drawn by weight; None when there is nothing to draw.
    /// </summary>
    public PropType GetPropByWeight(List<int> idList)
    {
        int totalWeight = 0;
        foreach (int id in idList)
        {
            totalWeight += int.Parse(table[id][2]);
        }
        int random = UnityEngine.Random.Range(0, totalWeight);
        foreach (int id in idList)
        {
            random -= int.Parse(table[id][2]);
            if (random < 0)
            {
                return (PropType)Enum.Parse(typeof(PropType), table[id][1]);
            }
        }
        return PropType.None;
    }
}
