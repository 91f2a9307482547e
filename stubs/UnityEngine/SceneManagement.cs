// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are names that load and
// unload a frame after they are asked for; the host lays out or clears their objects through the
// sceneLoaded and sceneUnloaded events. No scene is written.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<string> loaded = new List<string>();
        static readonly List<Action> pending = new List<Action>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var operation = new AsyncOperation();
            pending.Add(() =>
            {
                loaded.Add(sceneName);
                operation.isDone = true;
                sceneLoaded?.Invoke(new Scene { name = sceneName }, mode);
            });
            return operation;
        }

        /// <summary>
        /// Null where that scene is not loaded.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (!loaded.Contains(sceneName))
            {
                return null;
            }
            var operation = new AsyncOperation();
            pending.Add(() =>
            {
                Unload(sceneName);
                operation.isDone = true;
            });
            return operation;
        }

        static void Unload(string sceneName)
        {
            loaded.Remove(sceneName);
            sceneUnloaded?.Invoke(new Scene { name = sceneName });
        }

        internal static void Advance()
        {
            var now = new List<Action>(pending);
            pending.Clear();
            now.ForEach(action => action());
        }

        internal static void Reset()
        {
            loaded.Clear();
            pending.Clear();
            sceneLoaded = null;
            sceneUnloaded = null;
        }
    }
}
