using System.Collections.Generic;

// Stand-in for PoolManager's PoolManager (the PoolManager plug-in is not here): the pools by name.
namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }
}
