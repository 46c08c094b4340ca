namespace ResourceTrey
{
    /// <summary>
    /// Loads the game's assets from Resources.
    /// </summary>
    public static class ResourceTrey
    {
        public static T Load<T>(string path) where T : UnityEngine.Object
        {
            return UnityEngine.Resources.Load<T>(path);
        }
    }
}
