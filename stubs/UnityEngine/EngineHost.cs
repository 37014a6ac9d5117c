// Not a Unity member: the hooks through which a host program (example/, tests/) does the engine's part:
// prefabs, layers and scenes, key presses and frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static void AddLayer(string name, int layer) => LayerMask.Layers[name] = layer;

        // A prefab is an asset for Resources.Load, not a scene object
        public static void AddPrefab(GameObject prefab)
        {
            prefab.LeaveScene(false);
            Resources.Assets[prefab.name] = prefab;
        }

        public static void AddScene(string name, Action build) => SceneManager.Scenes[name] = build;

        // The key is down for the next frame only
        public static void PressKey(KeyCode key) => Input.KeysDown.Add(key);

        // Start once, then Update, on the behaviours of active objects; an exception is logged and the frame goes on
        public static void RunFrame()
        {
            var behaviours = GameObject.Scene.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();
            // Only Start and Update are called, unlike Unity, which also runs LateUpdate and runs
            // an IEnumerator Start as a coroutine.
            foreach (var behaviour in behaviours.Where(b => !b.Started))
            {
                behaviour.Started = true;
                Call(behaviour, "Start");
            }

            foreach (var behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }

            Input.KeysDown.Clear();
        }

        private static void Call(MonoBehaviour behaviour, string method)
        {
            var call = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (behaviour == null || call == null) return;
            try
            {
                call.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({behaviour.GetType().Name}.{method})");
            }
        }
    }
}
