// Stand-in for the Unity engine (namespace UnityEngine and below): the engine can't be had here,
// so this holds only the members that src/ and the example call, enough for the scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// No scene is ever unloaded here, so every object already lasts.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Console.WriteLine(name + (value ? " shown" : " hidden"));
        }

        /// <summary>
        /// Adds the component and runs its Awake, as the engine does.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component.
        /// </summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour component in components)
            {
                received |= Call(component, methodName);
            }
            if (!received)
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        static bool Call(MonoBehaviour component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(component, null);
            return method != null;
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }

        /// <summary>
        /// Runs the routine in real time beside the game, waiting out each WaitForSeconds it yields.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            new Thread(() =>
            {
                while (routine.MoveNext())
                {
                    if (routine.Current is WaitForSeconds wait)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(wait.seconds));
                    }
                }
            }).Start();
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Application
    {
        /// <summary>
        /// The game's id, as the player settings give it by default.
        /// </summary>
        public static string identifier => "com.Company.ProductName";

        /// <summary>
        /// There is no browser here, so the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Open " + url);
        }
    }

    /// <summary>
    /// Values live in a plain text file in the working directory, one key=value a line, so they
    /// last from one start of the game to the next.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        public static int GetInt(string key)
        {
            Dictionary<string, int> values = Read();
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(FileName, lines);
        }

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (File.Exists(FileName))
            {
                foreach (string line in File.ReadAllLines(FileName))
                {
                    int split = line.LastIndexOf('=');
                    values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                }
            }
            return values;
        }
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
        static Scene activeScene;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        /// <summary>
        /// Only names the active scene; its objects are created by whoever loads it.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            activeScene.name = sceneName;
            Console.WriteLine("Scene " + sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Present so that the namespace exists; no UI is drawn here.
    /// </summary>
    public class Button
    {
    }
}
