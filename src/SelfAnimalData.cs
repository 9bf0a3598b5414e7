using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The SelfAnimal table: id, sheildScale (the shield's size on that dinosaur).
/// </summary>
public class SelfAnimalData
{
    private Dictionary<int, string[]> table = Util.LoadTable("Data/SelfAnimal");

    public float GetSheildScale(int id)
    {
        return float.Parse(table[id][1], CultureInfo.InvariantCulture);
    }
}
