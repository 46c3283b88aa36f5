// A plain stand-in for the Unity engine: no renderer, no physics, no path finding. It holds the
// members that src/ calls, and those through which a host (the example, the tests) plays the
// engine's part.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Destroys at once, and for a GameObject it also destroys its children; Unity instead
		/// waits until the end of the current frame to destroy the object.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go) {
				foreach (Transform child in go.transform)
					Destroy(child.gameObject);
				Engine.live.Remove(go);
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			obj.destroyed = true;
		}

		// Copies a GameObject and its components into the scene, at that position and rotation.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Accepts only a GameObject, since anything else fails this cast. It copies no
			// children and sends no Awake to the clones, unlike Unity, which can instantiate
			// components, copies the whole hierarchy and sends Awake.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component c in source.components.Skip(1)) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message)
		{
			Debug.Log(message);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.live.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SetActive (bool value)
		{
			// Only sets the flag here; Unity also sends OnEnable or OnDisable to the object's
			// components.
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T>().FirstOrDefault(c => c);
		}

		// Sends Awake at once, as Unity does.
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Call(c, "Awake", null);
			return c;
		}

		// Calls that method on each component, with the value, or with none where it takes none.
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}
	}

	// The live objects of the loaded scene, and the frame that the engine plays.
	public static class Engine
	{
		public static readonly List<GameObject> live = new List<GameObject>();

		internal static void Call (Component c, string methodName, object value)
		{
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && c)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}

		public static void Frame ()
		{
			Time.time += Time.deltaTime;
			GameObject[] scene = live.Where(go => go.activeSelf).ToArray();
			foreach (Component c in scene.SelectMany(go => go.components).Where(c => !c.started).ToArray()) {
				c.started = true;
				Call(c, "Start", null);
			}
			foreach (Component c in scene.SelectMany(go => go.components).ToArray())
				Call(c, "Update", null);
			Input.keysDown.Clear();
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation;
		List<Transform> children = new List<Transform>();

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		/// <summary>
		/// Only adds this transform to the new parent's children. There is no getter, and the
		/// transform stays in any old parent's list, unlike Unity, which moves it from the old
		/// parent to the new one.
		/// </summary>
		public Transform parent { set { value.children.Add(this); } }

		public IEnumerator GetEnumerator ()
		{
			return children.GetEnumerator();
		}
	}

	public class Collider : Component
	{
	}

	public class Camera : Component
	{
		public static Camera main {
			get { return Engine.live.Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(); }
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName (string name)
		{
			return name == state;
		}
	}

	public class Animator : Component
	{
		// Parameter name to state name, for the controller asset: a parameter set true moves the
		// animator into that state.
		public Dictionary<string, string> transitions = new Dictionary<string, string>();
		public string state = "";

		public void SetBool (string name, bool value)
		{
			if (value && transitions.ContainsKey(name))
				state = transitions[name];
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo { state = state };
		}
	}

	// Moves its transform; the ground is the plane y = 0.
	public class CharacterController : Component
	{
		public bool isGrounded;

		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	public class NavMeshAgent : Component
	{
		public Vector3 destination;

		public void SetDestination (Vector3 target)
		{
			destination = target;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		public void Normalize ()
		{
			float length = (float)System.Math.Sqrt(x * x + y * y + z * z);
			// Only an exact zero length gives the zero vector in this stub; Unity also sets
			// vectors that are too short to normalize to zero.
			this = length > 0 ? this * (1 / length) : new Vector3();
		}

		public override string ToString ()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// Held as Euler angles in degrees: it turns a vector around z, then x, then y, as Unity does.
	public struct Quaternion
	{
		public float x, y, z;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { x = x, y = y, z = z };
		}

		static void Turn (ref float a, ref float b, float degrees)
		{
			double angle = degrees * System.Math.PI / 180;
			float turned = (float)(a * System.Math.Cos(angle) - b * System.Math.Sin(angle));
			b = (float)(a * System.Math.Sin(angle) + b * System.Math.Cos(angle));
			a = turned;
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Turn(ref v.x, ref v.y, q.z);
			Turn(ref v.y, ref v.z, q.x);
			Turn(ref v.z, ref v.x, q.y);
			return v;
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return a + (b - a) * t;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// The maximum is excluded.
		public static int Range (int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 60;
	}

	public enum KeyCode
	{
		Space,
		LeftShift,
	}

	// The host sets the axes, the keys held and the keys pressed this frame.
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static float GetAxis (string axisName)
		{
			// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an
			// axis that is not defined.
			return axes.GetValueOrDefault(axisName);
		}

		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool quitRequested;

		// Destroys the old scene's objects; the host then builds what the new one holds.
		public static void LoadLevel (string name)
		{
			foreach (GameObject go in Engine.live.ToArray())
				Object.Destroy(go);
			loadedLevelName = name;
		}

		public static void Quit ()
		{
			quitRequested = true;
		}
	}
}
