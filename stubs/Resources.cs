using System;
using System.IO;

// Stand-in for UnityEngine.Resources (the Unity engine is not here): a TextAsset is read from
// Resources/<path>.* beside the program; any other asset is a blank placeholder named after its path.
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(TextAsset))
            {
                T placeholder = (T)Activator.CreateInstance(typeof(T));
                placeholder.name = path;
                return placeholder;
            }
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            TextAsset asset = new TextAsset();
            asset.name = path;
            asset.text = File.ReadAllText(files[0]);
            return (T)(Object)asset;
        }
    }
}
