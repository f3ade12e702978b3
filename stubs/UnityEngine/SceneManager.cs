// Stand-in for Unity's scene loading: builds a scene that the host registered under its build
// index (Host.RegisterScene), dropping the old one with its coroutines.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static int pending;

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.loading = null;
            Host.Unload();
            Host.scenes[sceneBuildIndex]();
            Host.AwakeAll();
        }

        /// <summary>Progress climbs over a few frames; then the scene loads.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
            return Host.loading = new AsyncOperation();
        }

        internal static void Advance()
        {
            AsyncOperation op = Host.loading;
            op.progress = Math.Min(1, op.progress + 0.25f);
            if (op.progress < 1)
                return;
            LoadScene(pending);
            op.isDone = true;
        }
    }
}
