// Stand-in for Unity's engine (scenes, event system): Unity is a host that is not rebuilt.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Destroys the root objects not kept by DontDestroyOnLoad, then builds the scene the host
        /// registered under sceneName and activates its roots, as a loaded scene wakes.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject root in GameObject.roots.ToArray())
            {
                if (root.kept == false)
                {
                    Object.DestroyImmediate(root);
                }
            }
            Host.scenes[sceneName]();
            foreach (GameObject root in GameObject.roots.ToArray())
            {
                if (root.kept == false)
                {
                    root.SetActive(true);
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public int pixelDragThreshold = 10;

        void Awake()
        {
            current = this;
        }
    }
}
