using System.IO;

// Stand-in for UnityEngine.Application (the Unity engine is not here): the saved-data folder is
// under the current directory unless the host sets another.
namespace UnityEngine
{
    public static class Application
    {
        private static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "SaveData");

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }
    }
}
