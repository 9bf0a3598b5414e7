/// <summary>
/// Saved progress of one mission.
/// </summary>
public class MissionItemInfoParam
{
    public int id;
    public int count;
    public MissionType missionType;
    public int refreshTS;
    public bool isGetReward;
    public int getRewardTS;
    public bool isFinish;
    public int targetCount;
}
