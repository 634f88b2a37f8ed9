// Stand-in for the Unity engine: the player loop. The host registers scenes (builders that create the
// objects and set their fields as the Inspector would), loads the first one and runs fixed 1/60 s frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<Object> destroying = new List<Object>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static bool building;
        internal static int loadedLevel, levelToLoad = -1, frameCount;
        internal static double time;

        public static bool QuitRequested { get; internal set; }

        public static GameObject[] ActiveObjects
        {
            get { return objects.Where(go => go.activeInHierarchy).ToArray(); }
        }

        // The next build index goes to this scene.
        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        // Keeps the object and its children out of the scene: it can only be instantiated.
        public static GameObject Prefab(GameObject root)
        {
            root.isPrefab = true;
            return root;
        }

        public static void SetAxis(string axisName, float value)
        {
            Input.axes[axisName] = value;
        }

        // Starts over: every object goes, the scenes are forgotten and time is back at 0.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent is null)
                    Kill(go);
            }
            routines.Clear();
            destroying.Clear();
            loads.Clear();
            scenes.Clear();
            touching.Clear();
            Input.axes.Clear();
            Time.timeScale = 1f;
            levelToLoad = -1;
            frameCount = 0;
            time = 0;
            QuitRequested = false;
        }

        // Replaces the scene at once: all but DontDestroyOnLoad objects go, then the new scene is built and awoken.
        public static void LoadScene(int buildIndex)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent is null && !go.dontDestroy)
                    Kill(go);
            }
            loadedLevel = buildIndex;
            int first = objects.Count;
            building = true;
            scenes[buildIndex].build();
            building = false;
            foreach (GameObject go in objects.Skip(first).ToArray())
            {
                foreach (Component component in go.components.ToArray())
                    component.Refresh();
            }
        }

        internal static int IndexOf(string sceneName)
        {
            return scenes.FindIndex(scene => string.Equals(scene.name, sceneName, StringComparison.OrdinalIgnoreCase));
        }

        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            Physics();
            MonoBehaviour[] behaviours = objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.live && behaviour.started)
                    behaviour.Send("Update");
            }
            foreach (Coroutine coroutine in routines.ToArray())
            {
                if (routines.Contains(coroutine) && coroutine.frame < frameCount && time >= coroutine.resumeAt)
                    Step(coroutine);
            }
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (AsyncOperation load in loads.ToArray())
            {
                if (load.allowSceneActivation && load.progress >= 0.9f)
                {
                    loads.Clear();
                    LoadScene(load.buildIndex);
                    load.progress = 1f;
                    break;
                }
                load.progress = Math.Min(load.progress + 0.015f, 0.9f);
            }
            if (levelToLoad >= 0)
            {
                LoadScene(levelToLoad);
                levelToLoad = -1;
            }
            foreach (Object obj in destroying.ToArray())
            {
                if (obj is GameObject go && !go.destroyed)
                    Kill(go);
            }
            destroying.Clear();
        }

        // Boxes of active colliders that start to overlap send OnTriggerEnter to both objects.
        static void Physics()
        {
            Collider[] colliders = ActiveObjects.Select(go => go.GetComponent<Collider>()).Where(c => c != null).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Vector3 distance = a.transform.position - b.transform.position;
                    Vector3 reach = (a.size + b.size) * 0.5f;
                    if (Math.Abs(distance.x) < reach.x && Math.Abs(distance.y) < reach.y && Math.Abs(distance.z) < reach.z)
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Trigger(a.gameObject, b);
                            Trigger(b.gameObject, a);
                        }
                    }
                }
            }
            touching = now;
        }

        static void Trigger(GameObject go, Collider other)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
                behaviour.Send("OnTriggerEnter", other);
        }

        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                routines.Remove(coroutine);
                return;
            }
            coroutine.frame = frameCount;
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = wait == null ? 0 : time + wait.seconds;
        }

        internal static void Refresh(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
                component.Refresh();
            foreach (Transform child in go.transform)
                Refresh(child.gameObject);
        }

        static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform)
                Kill(child.gameObject);
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
                component.Refresh();
            }
            objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
        }
    }

    public static class Input
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }
    }

    // The browser and the quit are recorded as a log line and a flag.
    public static class Application
    {
        public static string identifier = "com.example.game";

        public static int loadedLevel
        {
            get { return Engine.loadedLevel; }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Open URL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application quit");
            Engine.QuitRequested = true;
        }

        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }
    }

    // Progress rises each frame and holds at 0.9 until activation is allowed; the scene is then replaced
    // and progress is 1.
    public class AsyncOperation
    {
        internal int buildIndex;

        public bool allowSceneActivation = true;

        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(Engine.IndexOf(sceneName));
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation load = new AsyncOperation { buildIndex = sceneBuildIndex };
            Engine.loads.Add(load);
            return load;
        }

        // Only one scene is loaded at a time, so only index 0 exists.
        public static Scene GetSceneAt(int index)
        {
            if (index != 0)
                throw new ArgumentException("Index out of range: " + index);
            return new Scene { name = Engine.scenes[Engine.loadedLevel].name };
        }
    }

    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex)
        {
            return buildIndex >= 0 && buildIndex < Engine.scenes.Count ? "Assets/Scenes/" + Engine.scenes[buildIndex].name + ".unity" : "";
        }
    }
}
