// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): scenes are builders the host registers; UnityEngine.U2D is empty.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        public static void Register(string name, Action build)
        {
            scenes.RemoveAll(s => s.name == name);
            scenes.Add((name, build));
        }

        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("LoadScene: " + sceneName);
            if (!scenes.Exists(s => s.name == sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (Engine.inFrame) Engine.pendingScene = sceneName;
            else Load(sceneName);
        }

        /// <summary>
        /// A build index is the position in registration order, and re-registering a name moves it
        /// to the end, unlike Unity's fixed build settings.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex >= 0 && sceneBuildIndex < scenes.Count ? scenes[sceneBuildIndex].name : "#" + sceneBuildIndex);

        internal static void Load(string sceneName)
        {
            Engine.Unload();
            Engine.suspend++;
            try { scenes.Find(s => s.name == sceneName).build(); }
            catch (Exception e) { Engine.Report(e); }
            finally { Engine.suspend--; }
            Engine.AfterLoad();
        }
    }
}

namespace UnityEngine.U2D
{
    internal static class Namespace { }
}
