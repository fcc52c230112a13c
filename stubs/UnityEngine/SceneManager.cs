// A stand-in for the Unity engine: scene loading. A load runs at the end of the frame that asked for it, destroys each
// object not kept by DontDestroyOnLoad and makes the scene active; a name gets the next build index when first loaded.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<string> buildScenes = new List<string>();
        static Scene active = new Scene { buildIndex = -1 };

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => Host.Load(sceneName);

        public static void LoadScene(int sceneBuildIndex) => Host.Load(buildScenes[sceneBuildIndex]);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Host.Load(sceneName);
            return new AsyncOperation();
        }

        internal static void Activate(string sceneName)
        {
            if (!buildScenes.Contains(sceneName))
            {
                buildScenes.Add(sceneName);
            }
            active = new Scene { name = sceneName, buildIndex = buildScenes.IndexOf(sceneName) };
        }

        internal static void Clear()
        {
            buildScenes.Clear();
            active = new Scene { buildIndex = -1 };
        }
    }
}
