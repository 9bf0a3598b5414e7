/// <summary>
/// Graphics quality of the device.
/// </summary>
public enum DevicesQualityLevel
{
    UnKnow,
    High
}
