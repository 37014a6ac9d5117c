// Stands in for Unity's SceneManager: a scene is built by the host's code, registered with EngineHost.AddScene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            foreach (var gameObject in GameObject.Scene.Where(o => o.transform.parent == null).ToList())
            {
                Object.DestroyImmediate(gameObject);
            }

            Scenes[sceneName]();
        }
    }
}
