// Stand-in for Unity's engine (Debug, Screen, Application): Unity is a host that is not rebuilt.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Screen
    {
        public static float dpi { get { return 160f; } }
    }

    public static class Application
    {
        /// <summary>
        /// The save folder; the host sets it (Host.SetSaveFolder).
        /// </summary>
        public static string persistentDataPath { get; internal set; } = Directory.GetCurrentDirectory();

        /// <summary>
        /// Sends OnApplicationQuit to every behaviour.
        /// </summary>
        public static void Quit()
        {
            foreach (GameObject root in GameObject.roots.ToArray())
            {
                SendQuit(root);
            }
        }

        static void SendQuit(GameObject gameObject)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Host.Send((MonoBehaviour)component, "OnApplicationQuit");
                }
            }
            gameObject.transform.children.ForEach(child => SendQuit(child.gameObject));
        }
    }
}
