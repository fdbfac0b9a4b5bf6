// Stand-in for the Unity engine's player loop, called by the host: load a scene, then run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static int awoken;
        private static int started;
        private static bool loaded;

        /// <summary>
        /// Builds a new scene, then calls Awake on every behaviour, then Start on each.
        /// </summary>
        public static void LoadScene(Action build)
        {
            behaviours.Clear();
            awoken = started = 0;
            loaded = false;
            build();
            loaded = true;
            Awaken();
            StartAwoken();
        }

        /// <summary>
        /// One frame with the mouse button held or not, pressed if not held the frame before: Update on the behaviours of active objects.
        /// </summary>
        public static void Frame(bool mouse)
        {
            StartAwoken();
            Input.down = mouse && !Input.mouse;
            Input.mouse = mouse;
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy).ToList())
            {
                Call(behaviour, "Update");
            }
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        internal static void Awaken()
        {
            // Awake and Start reach behaviours on inactive objects too, unlike Unity, which waits
            // until an object is first active.
            while (loaded && awoken < behaviours.Count)
            {
                Call(behaviours[awoken++], "Awake");
            }
        }

        private static void StartAwoken()
        {
            while (started < awoken)
            {
                Call(behaviours[started++], "Start");
            }
        }

        private static void Call(MonoBehaviour behaviour, string message)
        {
            for (var type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
