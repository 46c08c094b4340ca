// Stand-in for Unity's engine (assets, Resources, sound): Unity is a host that is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    /// <summary>
    /// Art is not here: a sprite is a blank placeholder that carries only its name.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    public static class Resources
    {
        /// <summary>
        /// A TextAsset comes from Resources/path.json beside the program (null when there is none), a
        /// GameObject is the prefab the host registered under path, any other asset a blank
        /// placeholder named after path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                return Host.prefabs.GetValueOrDefault(path) as T;
            }
            if (typeof(T) != typeof(TextAsset))
            {
                T asset = (T)Activator.CreateInstance(typeof(T));
                asset.name = path;
                return asset;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }

    /// <summary>
    /// The sound device's stand-in: it prints the clip it plays.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Console.WriteLine("[sound] " + clip.name + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("[sound] " + oneShot.name);
        }
    }
}
