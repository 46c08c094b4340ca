// Stand-in for Unity's engine (Debug, Application): Unity is a host that is not rebuilt.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// The save folder; the host sets it (Host.SetSaveFolder).
        /// </summary>
        public static string persistentDataPath { get; internal set; } = Directory.GetCurrentDirectory();
    }
}
