using System.Collections.Generic;

/// <summary>
/// The PlanetObj table: id, soundName (played when it breaks).
/// </summary>
public class PlanetObjData
{
    private Dictionary<int, string[]> table = Util.LoadTable("Data/PlanetObj");

    public string GetSoundName(int id)
    {
        return table[id][1];
    }
}
