// Stand-in for the Unity engine, written for this project (not Unity's code): objects, game objects and components.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		internal virtual bool IsGone => destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.IsGone;
			bool bNull = b is null || b.IsGone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) => !(a == b);

		public override bool Equals (object other) => base.Equals (other);

		public override int GetHashCode () => base.GetHashCode ();

		public override string ToString () => name;

		// The object goes at the end of the frame.
		public static void Destroy (Object obj) => EngineLoop.pendingDestroy.Add (obj);

		// Clones the original with its children and components; fields that point inside it point into the clone.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			GameObject copy = GameObject.CopyTree (original, null, map);
			foreach (Object clone in map.Values) {
				(clone as Component)?.Remap (map);
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();

		/// <summary>
		/// This stub accepts any string, whereas Unity throws when a tag missing from its tag list
		/// is set.
		/// </summary>
		public string tag = "Untagged";

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name)
		{
			this.name = name;
			transform = Attach (new Transform ());
			EngineLoop.objects.Add (this);
		}

		/// <summary>
		/// This stub only changes the flag, whereas Unity also sends OnEnable or OnDisable to the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new() => Attach (new T ());

		T Attach<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default;
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t is not null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found is not null) {
					return found;
				}
			}
			return default;
		}

		// Live, active objects in the scene; a prefab is not in it.
		internal static List<GameObject> Live () => EngineLoop.objects.FindAll (o => !o.destroyed && o.activeInHierarchy);

		/// <summary>
		/// This stub compares the name whole, whereas Unity reads slashes in it as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find (string name) => Live ().Find (o => o.name == name);

		/// <summary>
		/// An undefined tag gives null here and an empty array below, whereas Unity throws for a
		/// tag not in its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Live ().Find (o => o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag (string tag) => Live ().FindAll (o => o.tag == tag).ToArray ();

		internal static GameObject CopyTree (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (original.name) { tag = original.tag, activeSelf = original.activeSelf };
			map [original] = copy;
			map [original.transform] = copy.transform;
			copy.transform.CopyFrom (original.transform, parent);
			foreach (Component c in original.components) {
				if (!(c is Transform)) {
					map [c] = copy.Attach (c.Copy ());
				}
			}
			foreach (Transform child in original.transform.children) {
				CopyTree (child.gameObject, copy.transform, map);
			}
			return copy;
		}
	}

	public class MissingReferenceException : System.Exception
	{
		public MissingReferenceException (string message) : base (message) { }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		// As in Unity, a destroyed component's transform can no longer be read.
		public Transform transform => IsGone ? throw new MissingReferenceException ("The " + GetType ().Name + " has been destroyed") : gameObject.transform;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		internal override bool IsGone => destroyed || gameObject.destroyed;

		public bool CompareTag (string tag) => gameObject.tag == tag;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T GetComponentInParent<T> () => gameObject.GetComponentInParent<T> ();

		internal virtual Component Copy () => (Component) MemberwiseClone ();

		// Points the copy's fields that refer inside the original at their clones.
		internal void Remap (Dictionary<Object, Object> map)
		{
			for (System.Type type = GetType (); type != typeof (Object); type = type.BaseType) {
				foreach (var field in type.GetFields (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
					object value = field.GetValue (this);
					if (value is Object o && map.TryGetValue (o, out Object clone)) {
						field.SetValue (this, clone);
					} else if (value is Object[] array) {
						var copy = (Object[]) array.Clone ();
						for (int i = 0; i < copy.Length; i++) {
							if (copy [i] is not null && map.TryGetValue (copy [i], out Object element)) {
								copy [i] = element;
							}
						}
						field.SetValue (this, copy);
					}
				}
			}
		}
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		// A child keeps its offset from its parent when the parent moves.
		public Vector3 position {
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}

		public Transform parent {
			get => parentTransform;
			set {
				Vector3 keep = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = keep;
			}
		}

		internal void CopyFrom (Transform original, Transform parent)
		{
			parentTransform = parent;
			parent?.children.Add (this);
			localPosition = original.localPosition;
			localScale = original.localScale;
			rotation = original.rotation;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Copy ()
		{
			var copy = (MonoBehaviour) base.Copy ();
			copy.awoken = copy.started = false;
			return copy;
		}

		public Coroutine StartCoroutine (string methodName) => EngineLoop.StartCoroutine (this, methodName);

		public void InvokeRepeating (string methodName, float time, float repeatRate) => EngineLoop.InvokeRepeating (this, methodName, time, repeatRate);

		/// <summary>
		/// This stub writes straight to the console, whereas Unity's print goes to its log.
		/// </summary>
		public static void print (object message) => System.Console.WriteLine (message);
	}
}
