// The host's part of the engine stand-in: members that are not Unity's, for the example and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        internal static readonly List<(MonoBehaviour, IEnumerator)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        /// <summary>
        /// build makes the scene's objects under inactive roots; LoadScene activates them.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// The prefab leaves the scene: Resources.Load hands it out and LoadScene keeps it.
        /// </summary>
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            GameObject.roots.Remove(prefab);
            prefabs[path] = prefab;
        }

        public static void SetSaveFolder(string folder)
        {
            Application.persistentDataPath = folder;
        }

        /// <summary>
        /// Destroys every object, kept ones too, with their pending Starts and coroutines.
        /// </summary>
        public static void Reset()
        {
            Array.ForEach(GameObject.roots.ToArray(), Object.DestroyImmediate);
            starting.Clear();
            coroutines.Clear();
        }

        /// <summary>
        /// True while a coroutine runs or an active behaviour waits for its Start.
        /// </summary>
        public static bool busy
        {
            get { return coroutines.Count > 0 || starting.Exists(behaviour => behaviour.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// One frame: the pending Starts, then one step of each coroutine.
        /// </summary>
        public static void RunFrame()
        {
            foreach (MonoBehaviour behaviour in starting.ToArray())
            {
                if (behaviour.destroyed || behaviour.gameObject.activeInHierarchy)
                {
                    starting.Remove(behaviour);
                }
                if (behaviour.destroyed == false && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, "Start");
                }
            }
            foreach ((MonoBehaviour, IEnumerator) coroutine in coroutines.ToArray())
            {
                if (coroutine.Item1.destroyed || coroutine.Item2.MoveNext() == false)
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        /// <summary>
        /// Calls a message method by name, private ones too, when the behaviour has one.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// The renderer's stand-in: each active object, indented under its parent, with its Text,
        /// its Image's sprite and its Button's state.
        /// </summary>
        public static string PrintScreen()
        {
            StringBuilder screen = new StringBuilder();
            GameObject.roots.ForEach(root => Print(root, 0, screen));
            return screen.ToString();
        }

        static void Print(GameObject gameObject, int depth, StringBuilder screen)
        {
            if (gameObject.activeSelf == false)
            {
                return;
            }
            screen.Append(' ', depth * 2).Append(gameObject.name);
            Text text = gameObject.GetComponent<Text>();
            if (text != null && text.color.a > 0)
            {
                screen.Append(" \"").Append((text.text ?? "").Replace("\n", " / ")).Append('"');
            }
            Image image = gameObject.GetComponent<Image>();
            if (image != null && image.sprite != null)
            {
                screen.Append(" [").Append(image.sprite.name).Append(']');
            }
            if (image != null && image.color.r + image.color.g + image.color.b < 3)
            {
                screen.AppendFormat(" tint({0:0.##},{1:0.##},{2:0.##})", image.color.r, image.color.g, image.color.b);
            }
            Vector2 position = ((RectTransform)gameObject.transform).anchoredPosition;
            if (position.x != 0 || position.y != 0)
            {
                screen.AppendFormat(" at ({0:0.#}, {1:0.#})", position.x, position.y);
            }
            Button button = gameObject.GetComponent<Button>();
            if (button != null)
            {
                screen.Append(button.interactable ? " (button)" : " (button, off)");
            }
            screen.AppendLine();
            gameObject.transform.children.ForEach(child => Print(child.gameObject, depth + 1, screen));
        }
    }
}
