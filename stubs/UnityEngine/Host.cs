// The host's part of the engine stand-in: members that are not Unity's, for the example and tests.
namespace UnityEngine
{
    public static class Host
    {
        public static void SetSaveFolder(string folder)
        {
            Application.persistentDataPath = folder;
        }
    }
}
