/// <summary>
/// Analytics events.
/// </summary>
public enum EventType
{
    Get_Prop
}
