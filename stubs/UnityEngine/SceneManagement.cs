// Stand-in for the Unity engine: scene loading. Scenes are not written: loading one destroys every root
// object not kept by DontDestroyOnLoad and records which scene was asked for; the host builds the rest.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static bool pending;
        static int nextIndex;
        static string nextName;
        static AsyncOperation nextOperation;

        // Stand-in: the scene loaded last, by index (-1 when by name) or by name (null when by index).
        public static int loadedSceneIndex { get; private set; } = -1;

        public static string loadedSceneName { get; private set; }

        public static void LoadScene(int sceneBuildIndex) => Request(sceneBuildIndex, null, null);

        public static void LoadScene(string sceneName) => Request(-1, sceneName, null);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            var operation = new AsyncOperation();
            Request(sceneBuildIndex, null, operation);
            return operation;
        }

        // At the end of the frame; LoadScene outside a frame loads at once.
        static void Request(int index, string name, AsyncOperation operation)
        {
            pending = true;
            nextIndex = index;
            nextName = name;
            nextOperation = operation;
            if (!PlayerLoop.inFrame && operation == null) Activate();
        }

        // Waits while an asynchronous load's allowSceneActivation is false.
        internal static void Activate()
        {
            if (!pending || nextOperation != null && !nextOperation.allowSceneActivation) return;
            pending = false;
            foreach (GameObject g in GameObject.live.ToArray())
            {
                if (g.transform.parent is null && !g.keep) Object.DestroyNow(g);
            }
            loadedSceneIndex = nextIndex;
            loadedSceneName = nextName;
            if (nextOperation != null) nextOperation.isDone = true;
        }

        internal static void Clear()
        {
            pending = false;
            nextOperation = null;
            loadedSceneIndex = -1;
            loadedSceneName = null;
        }
    }
}
