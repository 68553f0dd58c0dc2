// Stand-in for Unity's scene manager: no scene files; the start registers a builder for each scene
// in build order, and a load replaces the scene's objects and its skybox at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static List<string> names = new List<string>();
        static List<Action> builders = new List<Action>();
        static int pending = -1;
        static AsyncOperation loadingAsync;
        static bool activating;

        /// <summary>
        /// The scene shown now.
        /// </summary>
        public static string current;

        public static void Register(string name, Action build)
        {
            names.Add(name);
            builders.Add(build);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(Index(sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < names.Count)
            {
                pending = sceneBuildIndex;
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            loadingAsync = new AsyncOperation { index = Index(sceneName) };
            activating = false;
            return loadingAsync;
        }

        static int Index(string sceneName)
        {
            int index = names.IndexOf(sceneName);
            if (index < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the build.");
            }
            return index;
        }

        internal static void Clear()
        {
            names.Clear();
            builders.Clear();
            pending = -1;
            loadingAsync = null;
            current = null;
        }

        /// <summary>
        /// An async load climbs a tenth a frame to 0.9, then waits for allowSceneActivation; the
        /// scene changes at the end of the first frame that begins with it allowed.
        /// </summary>
        internal static void Advance()
        {
            if (loadingAsync != null && !(activating = loadingAsync.allowSceneActivation && loadingAsync.progress >= 0.9f))
            {
                loadingAsync.progress = Math.Min(0.9f, loadingAsync.progress + 0.1f);
            }
        }

        internal static int TakePending()
        {
            if (loadingAsync != null && activating)
            {
                LoadScene(loadingAsync.index);
                loadingAsync.progress = 1;
                loadingAsync.isDone = true;
                loadingAsync = null;
            }
            int scene = pending;
            pending = -1;
            return scene;
        }

        internal static void Build(int index)
        {
            current = names[index];
            loadingAsync = null;
            RenderSettings.skybox = new Material { name = "Default-Skybox" };
            Engine.Load(builders[index]);
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int index;

        public float progress { get; internal set; }

        public bool isDone { get; internal set; }

        public bool allowSceneActivation;
    }
}
