using System.Collections.Generic;

/// <summary>
/// Saved daily missions: when they were last drawn, the shown ids, and progress per mission id.
/// </summary>
public class MissionParam
{
    public int lastRefreshTS;
    public List<int> curMissionIdList = new List<int>();
    public List<MissionItemInfoParam> misisonList = new List<MissionItemInfoParam>();
}
