/// <summary>
/// Prop settings: durations in seconds, and the share of the target's score that each prop takes.
/// </summary>
public class BuildSetting : MonoSingletonBase<BuildSetting>
{
    public float shieldDuration = 5;
    public float speedupDuration = 5;
    public float electricShockDuration = 2;
    public float electricityNetDuration = 3;
    public float electricAttackPercent = 0.1f;
    public float bombAttackPercent = 0.05f;
    public float missileAttackPercent = 0.1f;
}
