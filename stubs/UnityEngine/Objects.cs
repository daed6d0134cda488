// Stand-in for the Unity engine (not Unity itself): objects, components and the MonoBehaviour
// messages that src/ uses.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        public string name;
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public bool activeInHierarchy {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            active = value;
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component component in components) {
                if (component is T) {
                    return (T)component;
                }
            }
            return null;
        }

        /// <summary>
        /// Unity's AddComponent calls Awake and OnEnable at once; this one calls nothing, and Start
        /// waits for the next Engine frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method on every component that has it, as Unity does.
        public void SendMessage(string methodName) {
            bool received = false;
            foreach (Component component in components.ToArray()) {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.Send(methodName)) {
                    received = true;
                }
            }
            if (!received) {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // Finds active objects only, as Unity does.
        public static GameObject Find(string name) {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) {
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public GUIText guiText { get { return gameObject.guiText; } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

        public void SendMessage(string methodName) {
            gameObject.SendMessage(methodName);
        }
    }

    // Parents' rotation and scale are left out: position is the parent's position plus localPosition.
    public class Transform : Component {
        /// <summary>
        /// A plain field here: assigning it keeps localPosition and so moves the object, whereas
        /// Unity's parent setter keeps the world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        const BindingFlags anyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool started;

        public void Invoke(string methodName, float time) {
            InvokeRepeating(methodName, time, -1f);
        }

        // A negative repeatRate calls the method once.
        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            Engine.calls.Add(new Engine.Call { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate, frame = Engine.frameCount });
        }

        public void CancelInvoke(string methodName) {
            Engine.calls.RemoveAll(call => call.owner == this && call.method == methodName);
        }

        public void StartCoroutine(string methodName) {
            Engine.Step(new Engine.Call { owner = this, routine = (IEnumerator)GetType().GetMethod(methodName, anyMethod).Invoke(this, null) });
        }

        public static void print(object message) {
            Debug.Log(message);
        }

        // Calls a method by name, private ones too, as Unity does; an exception is logged and the
        // frame goes on. False when the class has no such method.
        internal bool Send(string methodName) {
            MethodInfo method = GetType().GetMethod(methodName, anyMethod);
            if (method == null) {
                return false;
            }
            try {
                method.Invoke(this, null);
            }
            catch (TargetInvocationException e) {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
