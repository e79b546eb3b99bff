// A plain stand-in for the Unity engine's scene loading. There are no scene files: loading a scene
// ends the current one, and the host builds the new scene's objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The objects of the active scene.</summary>
        internal static List<GameObject> objects = new List<GameObject>();
        /// <summary>Those of them active in the hierarchy: what Find, raycasts and the controller see.</summary>
        internal static IEnumerable<GameObject> activeObjects => objects.Where(g => g.activeInHierarchy);
        static Scene active, next;
        static AsyncOperation loading;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => Load(new Scene { buildIndex = sceneBuildIndex }, 0.9f);
        public static void LoadScene(string sceneName) => Load(new Scene { buildIndex = -1, name = sceneName }, 0.9f);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Load(new Scene { buildIndex = sceneBuildIndex }, 0);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Load(new Scene { buildIndex = -1, name = sceneName }, 0);

        static AsyncOperation Load(Scene scene, float progress)
        {
            next = scene;
            return loading = new AsyncOperation { progress = progress };
        }

        /// <summary>At a frame's end: a load reaches 0.9, then, once activation is allowed, replaces the scene.</summary>
        internal static void FinishLoad()
        {
            if (loading == null) return;
            if (!loading.allowSceneActivation || loading.progress < 0.9f)
            {
                loading.progress = 0.9f;
                return;
            }
            loading.progress = 1;
            loading.isDone = true;
            loading = null;
            objects = new List<GameObject>();
            active = next;
        }

        internal static void Reset()
        {
            objects = new List<GameObject>();
            active = next = default;
            loading = null;
        }
    }
}
