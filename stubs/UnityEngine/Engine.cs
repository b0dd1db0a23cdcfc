// Stand-in for the Unity engine's API, written from the scripts' calls: objects, components and
// the frame that the player runs. It is not Unity and draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The scene's objects, the scene builders, the event log and one frame of 0.02 s.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();
        public static readonly List<string> Log = new List<string>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Object> Doomed = new List<Object>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static string NextLevel;
        private static readonly Dictionary<(System.Type, string), MethodInfo> Messages = new Dictionary<(System.Type, string), MethodInfo>();

        /// <summary>
        /// Unlike Unity, which may run FixedUpdate zero or several times a frame, each frame here
        /// makes one pass each of Start, FixedUpdate, physics, Update, coroutines and OnGUI, in
        /// that order.
        /// </summary>
        public static void Frame()
        {
            if (NextLevel != null)
            {
                foreach (GameObject Go in Objects)
                {
                    if (!Go.Kept)
                    {
                        Go.Kill();
                    }
                }
                Objects.RemoveAll(Go => Go.Destroyed);
                Application.loadedLevelName = NextLevel;
                NextLevel = null;
                Scenes[Application.loadedLevelName]();
            }
            SendAll("Start");
            SendAll("FixedUpdate");
            Physics2D.Step();
            SendAll("Update");
            foreach (Coroutine Routine in Coroutines.ToArray())
            {
                Routine.Resume();
            }
            GUI.Begin();
            SendAll("OnGUI");
            GUI.End();
            foreach (Object Target in Doomed.ToArray())
            {
                Target.Kill();
            }
            Doomed.Clear();
            Objects.RemoveAll(Go => Go.Destroyed);
            Input.EndFrame();
            Time.time += Time.deltaTime;
        }

        // Components created during a step join from the next step.
        private static void SendAll(string Message)
        {
            int Count = Objects.Count;
            for (int i = 0; i < Count; i++)
            {
                List<Component> Parts = Objects[i].Components;
                for (int j = 0, PartCount = Parts.Count; j < PartCount; j++)
                {
                    if (Message == "Start")
                    {
                        if (Parts[j].Started)
                        {
                            continue;
                        }
                        Parts[j].Started = true;
                    }
                    Send(Parts[j], Message);
                }
            }
        }

        /// <summary>
        /// Calls a message method found by name, public or private, where the class has one.
        /// </summary>
        internal static void Send(Component Part, string Message, params object[] Args)
        {
            (System.Type, string) Key = (Part.GetType(), Message);
            if (!Messages.TryGetValue(Key, out MethodInfo Method))
            {
                Method = Messages[Key] = Key.Item1.GetMethod(Message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (Method == null || Part.Destroyed)
            {
                return;
            }
            try
            {
                Method.Invoke(Part, Args);
            }
            catch (TargetInvocationException Error)
            {
                ExceptionDispatchInfo.Capture(Error.InnerException).Throw();
            }
        }
    }

#pragma warning disable 660, 661
    public class Object
    {
        internal bool Destroyed;

        public virtual string name { get; set; }

        // Unity's fake null: a destroyed object compares equal to null.
        public static bool operator ==(Object A, Object B)
        {
            bool ANull = A is null || A.Destroyed;
            bool BNull = B is null || B.Destroyed;
            return ANull || BNull ? ANull && BNull : ReferenceEquals(A, B);
        }

        public static bool operator !=(Object A, Object B)
        {
            return !(A == B);
        }

        public static implicit operator bool(Object Target)
        {
            return Target != null;
        }

        /// <summary>
        /// Unlike Unity, only a GameObject can be cloned here, since the argument is cast to
        /// GameObject. Its children are not copied, and each component is a shallow copy made with
        /// MemberwiseClone.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject Source = (GameObject)original;
            return Instantiate(original, Source.transform.position, Source.transform.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject Source = (GameObject)original;
            GameObject Copy = new GameObject(Source.name + "(Clone)");
            Copy.layer = Source.layer;
            Copy.transform.position = position;
            Copy.transform.rotation = rotation;
            foreach (Component Part in Source.Components)
            {
                Component PartCopy = (Component)Part.MemberwiseClone();
                PartCopy.gameObject = Copy;
                Copy.Components.Add(PartCopy);
            }
            foreach (Component Part in Copy.Components.ToArray())
            {
                Engine.Send(Part, "Awake");
            }
            return Copy;
        }

        /// <summary>
        /// The object goes at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                Engine.Doomed.Add(obj);
            }
        }

        /// <summary>
        /// Any object can be marked here, whereas Unity keeps only root objects across a load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject Go = target as GameObject ?? ((Component)target).gameObject;
            Go.Kept = true;
        }

        internal virtual void Kill()
        {
            Destroyed = true;
        }
    }
#pragma warning restore 660, 661

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool Kept;
        public int layer;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform(this);
            Engine.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T Part = new T();
            Part.gameObject = this;
            Components.Add(Part);
            Engine.Send(Part, "Awake");
            return Part;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component Part in Components)
            {
                if (Part is T Found && !Part.Destroyed)
                {
                    return Found;
                }
            }
            return null;
        }

        /// <summary>
        /// The newest live object of that name, kept objects included.
        /// </summary>
        public static GameObject Find(string name)
        {
            for (int i = Engine.Objects.Count - 1; i >= 0; i--)
            {
                if (!Engine.Objects[i].Destroyed && Engine.Objects[i].name == name)
                {
                    return Engine.Objects[i];
                }
            }
            return null;
        }

        internal override void Kill()
        {
            Destroyed = true;
            foreach (Component Part in Components)
            {
                Part.Destroyed = true;
            }
            foreach (Transform Child in transform.Children)
            {
                Child.gameObject.Kill();
            }
        }
    }

    public class Component : Object
    {
        internal bool Started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs to the first yield at once, then resumes once a frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine Routine = new Coroutine { Owner = this, Steps = routine };
            if (routine.MoveNext())
            {
                Engine.Coroutines.Add(Routine);
            }
            return Routine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Steps;

        /// <summary>
        /// Only a WWW that is still loading holds a coroutine back. Any other yielded value, such
        /// as a WaitForSeconds, resumes it on the next frame, whereas Unity waits out the time.
        /// </summary>
        internal void Resume()
        {
            if (!Owner.Destroyed && Steps.Current is WWW Connection && !Connection.isDone)
            {
                return;
            }
            if (Owner.Destroyed || !Steps.MoveNext())
            {
                Engine.Coroutines.Remove(this);
            }
        }
    }

    /// <summary>
    /// World position; a child keeps its offset from its parent. Scale and rotation do not move
    /// children.
    /// </summary>
    public class Transform
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform Parent;
        private Vector3 Local;

        public GameObject gameObject { get; private set; }
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        internal Transform(GameObject Owner)
        {
            gameObject = Owner;
        }

        public Vector3 position
        {
            get
            {
                if (Parent == null)
                {
                    return Local;
                }
                Vector3 Origin = Parent.position;
                return new Vector3(Origin.x + Local.x, Origin.y + Local.y, Origin.z + Local.z);
            }
            set
            {
                Vector3 Origin = Parent == null ? new Vector3() : Parent.position;
                Local = new Vector3(value.x - Origin.x, value.y - Origin.y, value.z - Origin.z);
            }
        }

        public Transform parent
        {
            get { return Parent; }
            set
            {
                Vector3 World = position;
                Parent?.Children.Remove(this);
                Parent = value;
                Parent?.Children.Add(this);
                position = World;
            }
        }
    }
}
