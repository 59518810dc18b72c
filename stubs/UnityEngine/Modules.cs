// A plain stand-in for Unity's UI and scene modules and for Unity Ads, not the real ones:
// only the members that the game's scripts and its example host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Scenes are not written: the host registers a builder for each name.
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active;

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string sceneName)
        {
            // The scene changes during this call. Unity completes LoadScene in the next frame.
            foreach (var o in Host.objects.ToList())
                if (!o.kept && o.transform.parent is null) Object.Destroy(o);
            active = sceneName;
            builders[sceneName]();
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    // Shows no video: it prints the placement and reports that the viewer watched it to the end.
    public static class Advertisement
    {
        static bool ready;
        public static void Initialize(string gameId) => ready = true;
        public static bool IsReady(string placementId = null) => ready;

        public static void Show(string placementId = "video", ShowOptions options = null)
        {
            Console.WriteLine("ad: " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
