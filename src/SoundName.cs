/// <summary>
/// Sounds under Resources/Sound, by file name.
/// </summary>
public enum SoundName
{
    PropItemBox,
    Shield,
    Speedup,
    ElectricityNet,
    ElectricityNet_Hit,
    Explosion,
    MissileFire,
    Missile,
    BoxBreak
}
