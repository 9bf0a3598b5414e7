/// <summary>
/// Props that a broken prop box can give.
/// </summary>
public enum PropType
{
    None,
    Shield,
    FlyShoe,
    ElectricityNet,
    Bomb,
    Missile
}
