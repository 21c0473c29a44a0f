// Stand-in for the Unity player's scene list and frame loop; not part of Unity's API. The example drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Player
    {
        /// <summary>The build's scenes by index: a name and what makes its objects.</summary>
        internal static (string name, Action make)[] build = new (string, Action)[0];

        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        internal static int pending = -1;

        internal static AsyncOperation loading;

        internal static bool quit;

        /// <summary>A fresh run on a screen of that size, in scene 0.</summary>
        internal static void Start((string name, Action make)[] scenes, int width, int height)
        {
            build = scenes;
            Screen.width = width;
            Screen.height = height;
            Screen.orientation = ScreenOrientation.Unknown;
            PlayerPrefs.saved.Clear();
            quit = false;
            Load(0);
        }

        internal static bool InBuild(int index, string asked)
        {
            if (index >= 0 && index < build.Length)
            {
                return true;
            }
            Console.WriteLine("error: scene " + asked + " is not in the build");
            return false;
        }

        /// <summary>Calls the message by name, as Unity does, where the behaviour has it.</summary>
        internal static void Send(Component component, string message)
        {
            component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>
        /// One frame: Start before a behaviour's first Update, then Update, the coroutines, OnGUI for the tap
        /// and to repaint; a requested scene switch at the end.
        /// </summary>
        internal static void Frame((float x, float y)? tap, KeyCode? key)
        {
            var behaviours = scene.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            Input.down = key;
            foreach (var behaviour in behaviours.Where(started.Add))
            {
                Send(behaviour, "Start");
            }
            behaviours.ForEach(behaviour => Send(behaviour, "Update"));
            coroutines.RemoveAll(routine => !routine.MoveNext());
            if (tap != null)
            {
                GUI.tap = tap;
                behaviours.ForEach(behaviour => Send(behaviour, "OnGUI"));
                GUI.tap = null;
            }
            GUI.drawn.Clear();
            GUI.repaint = true;
            behaviours.ForEach(behaviour => Send(behaviour, "OnGUI"));
            GUI.repaint = false;
            Input.down = null;
            if (loading != null && (loading.progress = Math.Min(1f, loading.progress + 0.25f)) == 1f)
            {
                loading.isDone = true;
                pending = loading.scene;
            }
            if (pending >= 0 && !quit)
            {
                Load(pending);
            }
        }

        /// <summary>Drops the old scene's objects and coroutines; static fields are kept.</summary>
        private static void Load(int index)
        {
            pending = -1;
            loading = null;
            scene.Clear();
            coroutines.Clear();
            started.Clear();
            Console.WriteLine("scene " + index + " " + build[index].name + " loaded");
            build[index].make();
        }
    }
}
