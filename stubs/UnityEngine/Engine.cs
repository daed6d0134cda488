// Stand-in for the Unity engine (not Unity itself): the player loop, time, input, scenes and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    // The frame loop that Unity's player runs. The host registers the scenes of the build.
    public static class Engine {
        internal class Call {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due;
            public float repeat;
            public int frame;
        }

        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Call> calls = new List<Call>();
        internal static int frameCount;
        internal static string pending;

        // One frame of 1/60 s: a pending scene load, then Start, FixedUpdate, Update, the due
        // Invokes and coroutines, and OnGUI twice (layout and repaint).
        public static void Frame() {
            if (pending != null) {
                objects.Clear();
                calls.Clear();
                Application.loadedLevelName = pending;
                pending = null;
                Scenes[Application.loadedLevelName]();
            }
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            frameCount++;
            foreach (MonoBehaviour behaviour in Live()) {
                if (!behaviour.started) {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            if (Time.timeScale > 0f) {
                Each("FixedUpdate");
            }
            Each("Update");
            foreach (Call call in calls.ToArray()) {
                if (call.frame < frameCount && Time.time >= call.due) {
                    if (call.routine != null) {
                        Step(call);
                    }
                    else {
                        if (call.repeat < 0f) {
                            calls.Remove(call);
                        }
                        call.due += call.repeat;
                        call.owner.Send(call.method);
                    }
                }
            }
            Event.current = new Event { type = EventType.Layout };
            Each("OnGUI");
            Event.current = new Event { type = EventType.Repaint };
            Each("OnGUI");
            Input.down = false;
            Input.up = false;
        }

        // Runs a coroutine to its next yield: WaitForSeconds waits in scaled time, anything else a frame.
        internal static void Step(Call call) {
            calls.Remove(call);
            if (call.routine.MoveNext()) {
                WaitForSeconds wait = call.routine.Current as WaitForSeconds;
                call.due = Time.time + (wait == null ? 0f : wait.seconds);
                call.frame = frameCount;
                calls.Add(call);
            }
        }

        internal static string SceneName(string name) {
            return Scenes.Keys.FirstOrDefault(scene => string.Equals(scene, name, StringComparison.OrdinalIgnoreCase));
        }

        static List<MonoBehaviour> Live() {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        static void Each(string methodName) {
            foreach (MonoBehaviour behaviour in Live()) {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
                    behaviour.Send(methodName);
                }
            }
        }
    }

    public static class Time {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Screen {
        public static int width = 1280;
        public static int height = 800;
    }

    public static class Input {
        // In pixels from the bottom left of the screen.
        public static Vector3 mousePosition;
        internal static bool down;
        internal static bool up;

        public static bool GetMouseButtonDown(int button) {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button) {
            return button == 0 && up;
        }

        // A press on one frame and the release on the next.
        public static void Tap(Vector3 position) {
            mousePosition = position;
            down = true;
            Engine.Frame();
            up = true;
            Engine.Frame();
        }
    }

    public static class Application {
        public static string loadedLevelName = "";

        // Takes effect at the start of the next frame. Names match the build's scenes whatever their case.
        public static void LoadLevel(string name) {
            string scene = Engine.SceneName(name);
            if (scene == null) {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the build");
                return;
            }
            Engine.pending = scene;
        }

        public static float GetStreamProgressForLevel(string levelName) {
            return Engine.SceneName(levelName) == null ? 0f : 1f;
        }

        public static void OpenURL(string url) {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message) {
            Console.Error.WriteLine("Error: " + message);
        }
    }
}
