// Stand-in for the Unity engine (not Unity itself): sound, resources, rendering and physics as far
// as src/ uses them. Nothing is heard or drawn: a sound prints the clip it plays.
using System;
using System.IO;

namespace UnityEngine {

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;

        public void Play() {
            PlayClipAtPoint(clip, transform.position);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
            Console.WriteLine("play " + (clip == null ? "no clip" : clip.name) + " at volume " + AudioListener.volume);
        }
    }

    public static class AudioListener {
        public static float volume = 1f;
    }

    public static class Resources {
        // An AudioClip for a file of that name in the program's Resources folder, null when there is none.
        public static Object Load(string path) {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string file in Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0]) {
                if (Path.GetFileNameWithoutExtension(file) == path) {
                    return new AudioClip { name = path };
                }
            }
            return null;
        }
    }

    public class Renderer : Component {
        public Material material;
    }

    public class Material : Object {
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
    }
}
