/// <summary>
/// What a daily mission counts.
/// </summary>
public enum MissionType
{
    UseProp
}
