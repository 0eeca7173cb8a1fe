// Stand-in for the Unity engine: only the members this project calls, and a player loop
// (Awake, Start, Update) that the host drives frame by frame. No parent hierarchy: local is world.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, where a destroyed object also tests false, the bool conversion in this stub
	/// only checks for null.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return PlayerLoop.components.OfType<T> ().Where (c => c.gameObject.activeSelf).ToArray ();
		}
	}

	public class GameObject : Object
	{
		private List<Component> components = new List<Component> ();

		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
		}

		/// <summary>
		/// This stub only sets the flag, unlike Unity, where activating or deactivating also runs
		/// OnEnable, OnDisable and a first Awake.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// The new component's Awake runs at once in this stub even while the GameObject is
		/// inactive, unlike Unity, which waits until the object is first activated.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			PlayerLoop.components.Add (component);
			PlayerLoop.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	/// <summary>
	/// The host's side: a new scene, and one frame at a time, whose keys and touches end with it.
	/// </summary>
	public static class PlayerLoop
	{
		internal static List<Component> components = new List<Component> ();

		public static void NewScene ()
		{
			components.Clear ();
		}

		public static void Frame ()
		{
			List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour> ().Where (b => b.gameObject.activeSelf).ToList ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				Call (behaviour, "Update");
			}
			Input.keysUp.Clear ();
			Input.touches.Clear ();
		}

		internal static void Call (Component component, string method)
		{
			MethodInfo info = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) {
				info.Invoke (component, null);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 up { get { return localRotation * Vector3.up; } }
		public Vector3 forward { get { return localRotation * Vector3.forward; } }

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion rotation = Quaternion.AngleAxis (angle, axis);
			localPosition = point + rotation * (localPosition - point);
			localRotation = rotation * localRotation;
		}
	}

	public class Camera : MonoBehaviour
	{
		/// <summary>
		/// This stub returns the first camera on an active GameObject and ignores tags, unlike
		/// Unity, which returns the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectsOfType<Camera> ().FirstOrDefault (); } }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return MathF.Sqrt (x * x + y * y); } }

		/// <summary>
		/// Degrees from one vector to the other, positive counter-clockwise.
		/// </summary>
		public static float SignedAngle (Vector2 from, Vector2 to)
		{
			return MathF.Atan2 (from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y) * 180f / MathF.PI;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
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

		public static readonly Vector3 zero = new Vector3 (0, 0, 0), up = new Vector3 (0, 1, 0), left = new Vector3 (-1, 0, 0), forward = new Vector3 (0, 0, 1);

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2})");
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float half = angle * MathF.PI / 360f;
			Vector3 v = axis * (MathF.Sin (half) / MathF.Sqrt (Vector3.Dot (axis, axis)));
			return new Quaternion (v.x, v.y, v.z, MathF.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2f;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2}, {w:F2})");
		}
	}

	public enum KeyCode
	{
		LeftArrow,
		RightArrow,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static List<KeyCode> keysUp = new List<KeyCode> ();
		public static List<Touch> touches = new List<Touch> ();

		public static int touchCount { get { return touches.Count; } }

		public static bool GetKeyUp (KeyCode key)
		{
			return keysUp.Contains (key);
		}

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}
	}

	public static class Debug
	{
		public static void LogWarning (object message)
		{
			Console.WriteLine (message);
		}
	}
}
