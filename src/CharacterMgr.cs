/// <summary>
/// Sits on the player's dinosaur; its level sets how far the missile marker reaches.
/// </summary>
public class CharacterMgr : MonoSingletonBase<CharacterMgr>
{
    public int DinasourLevel;
}
