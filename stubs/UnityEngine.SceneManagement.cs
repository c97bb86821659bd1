// Stand-in for Unity's scene manager: the start (player/Program.cs) fills the build list with a
// method a scene that creates its objects, since Unity scene files are not written here.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Action[] buildList;
        internal static int loaded = -1;
        static int pending = -1;

        /// <summary>
        /// As in Unity, the scene loads at the end of the frame, not at once.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
            Debug.Log("Scene loading: " + sceneBuildIndex);
        }

        internal static void LoadPending()
        {
            if (pending < 0)
                return;
            foreach (var go in GameObject.all.Where(go => go.transform.parent == null && !go.keptOnLoad).ToArray())
                Object.Destroy(go);
            loaded = pending;
            pending = -1;
            buildList[loaded]();
        }
    }
}
