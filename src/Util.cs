using System.IO;
using UnityEngine;
using LitJson;

/// <summary>
/// Keeps values under Application.persistentDataPath, one file per file and tag. Text is stored as
/// it is, other values as a one-element JSON array, since JSON text cannot be a bare number.
/// </summary>
public static class Util
{
    public static void ES2Save<T>(string file, string tag, T value)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        string text = value as string;
        File.WriteAllText(GetPath(file, tag), text != null ? text : JsonMapper.ToJson(new T[] { value }));
    }

    /// <summary>
    /// default(T) when nothing is saved under that file and tag.
    /// </summary>
    public static T ES2Load<T>(string file, string tag = null)
    {
        string path = GetPath(file, tag);
        if (File.Exists(path) == false)
        {
            return default(T);
        }
        string text = File.ReadAllText(path);
        if (typeof(T) == typeof(string))
        {
            return (T)(object)text;
        }
        return JsonMapper.ToObject<T[]>(text)[0];
    }

    static string GetPath(string file, string tag)
    {
        return Path.Combine(Application.persistentDataPath, (tag == null ? file : file + "." + tag) + ".json");
    }
}
