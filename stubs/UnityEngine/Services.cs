// Stand-in for the Unity engine's input, camera, resources, animator, audio, particles and
// application services, written from the scripts' calls. Sounds, posts, opened pages and quitting
// are written to Engine.Log instead of being played or sent: nothing goes on the network.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> Released = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; } = new Vector3(400, 300);

        /// <summary>
        /// Any axis name reads the arrow and A/D keys here and gives exactly -1, 0 or 1 at once,
        /// while Unity reads the named axis and smooths its value.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            if (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D))
            {
                return 1;
            }
            return GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? -1 : 0;
        }

        public static bool GetKey(KeyCode key)
        {
            return Held.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Released.Contains(key);
        }

        /// <summary>
        /// The button number is ignored in this stub: every button reads Mouse0, while Unity reads
        /// the button asked for.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0);
        }

        public static void Hold(KeyCode Key)
        {
            Held.Add(Key);
        }

        public static void Release(KeyCode Key)
        {
            Held.Remove(Key);
            Released.Add(Key);
        }

        /// <summary>
        /// Down for the next frame, and released at its end.
        /// </summary>
        public static void Press(KeyCode Key)
        {
            Held.Add(Key);
            Released.Add(Key);
            Pressed.Add(Key);
        }

        internal static void EndFrame()
        {
            Held.ExceptWith(Pressed);
            Pressed.Clear();
            Released.Clear();
        }
    }

    public class Camera : Component
    {
        public float orthographicSize = 3;

        /// <summary>
        /// Returns the first object's Camera of any kind, while Unity's main is the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject Go in Engine.Objects)
                {
                    Camera Found = Go.GetComponent<Camera>();
                    if (Found != null)
                    {
                        return Found;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Keeps the camera's z and ignores position.z and any rotation, while Unity uses z as the
        /// distance from the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float Scale = 2 * orthographicSize / Screen.height;
            Vector3 Centre = transform.position;
            return new Vector3(Centre.x + (position.x - Screen.width / 2f) * Scale, Centre.y + (position.y - Screen.height / 2f) * Scale, Centre.z);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> Prefabs = new Dictionary<string, Object>();

        /// <summary>
        /// Registers a prefab under its path and takes it out of the scene.
        /// </summary>
        public static void Add(string Path, GameObject Prefab)
        {
            Engine.Objects.Remove(Prefab);
            Prefabs[Path] = Prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            Prefabs.TryGetValue(path, out Object Found);
            return Found as T;
        }
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value)
        {
            Parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            Parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return (float)Parameters[name];
        }

        public bool GetBool(string name)
        {
            return (bool)Parameters[name];
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Engine.Log.Add("sound " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
    }

    public class Renderer : Component
    {
        public string sortingLayerName;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// The level loads at the start of the next frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.NextLevel = name;
        }

        public static void Quit()
        {
            Engine.Log.Add("quit");
        }

        public static void OpenURL(string url)
        {
            Engine.Log.Add("open " + url);
        }

        public static void ExternalEval(string script)
        {
            Engine.Log.Add("eval " + script);
        }
    }

    public class WWWForm
    {
        internal readonly List<string> Fields = new List<string>();

        public void AddField(string fieldName, string value)
        {
            Fields.Add(fieldName + "=" + value);
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }
    }

    /// <summary>
    /// Stands in for the highscore server's connection: the post is logged, not sent, and is done
    /// at once.
    /// </summary>
    public class WWW
    {
        public bool isDone { get { return true; } }

        public WWW(string url, WWWForm form)
        {
            Engine.Log.Add("post " + url + " " + string.Join("&", form.Fields));
        }
    }
}
