/// <summary>
/// Which dinosaur this is, as the SelfAnimal table numbers them.
/// </summary>
public class DinosaurInfoParam
{
    public int dinosourId;
}
