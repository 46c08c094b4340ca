// Stand-in for Unity's engine (assets and Resources): Unity is a host that is not rebuilt.
using System;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// A TextAsset comes from Resources/path.json beside the program, null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }
}
