// Stand-in for the Unity engine (not Unity itself): objects, components, the parent chain,
// activation and coroutines, as the game's scripts and the player use them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			bool aGone = ReferenceEquals(a, null) || a.destroyed, bGone = ReferenceEquals(b, null) || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode () { return base.GetHashCode(); }

		/// <summary>Clones the object's GameObject with its components and children, as a root at
		/// the position; returns the clone of what was passed.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored in this stub, unlike Unity, which applies it to the
			// clone.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Clone();
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			if (copy.activeInHierarchy) copy.Activate();
			if (original is GameObject) return copy;
			return copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>Destroyed at the end of the frame.</summary>
		public static void Destroy (Object obj) { Engine.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		readonly Transform ownTransform;

		public GameObject (string name)
		{
			this.name = name;
			ownTransform = new Transform();
			Attach(ownTransform);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (ReferenceEquals(ownTransform.parent, null) || ownTransform.parent.gameObject.activeInHierarchy); }
		}
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public void SetActive (bool value)
		{
			if (active == value) return;
			if (!value && activeInHierarchy) Deactivate();
			active = value;
			if (value && activeInHierarchy) Activate();
		}

		public T AddComponent<T> () where T : Component
		{
			T component = System.Activator.CreateInstance<T>();
			Attach(component);
			if (component is MonoBehaviour && activeInHierarchy && !Engine.building) Engine.Wake((MonoBehaviour)(object)component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public Component GetComponent (string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		/// <summary>
		/// This stub also collects components on inactive children, unlike Unity, whose
		/// parameterless GetComponentsInChildren skips inactive GameObjects.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T) found.Add((T)c);
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		void Attach (Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		// Awake on first activation, then OnEnable, for this object and its active children.
		internal void Activate ()
		{
			if (Engine.building) return;
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour) Engine.Wake((MonoBehaviour)c);
			foreach (Transform child in transform.children.ToArray()) if (child.gameObject.active) child.gameObject.Activate();
		}

		// OnDisable, and the end of its coroutines, for this object and its active children.
		internal void Deactivate ()
		{
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour) Engine.Sleep((MonoBehaviour)c);
			foreach (Transform child in transform.children.ToArray()) if (child.gameObject.active) child.gameObject.Deactivate();
		}

		internal GameObject Clone ()
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) if (!(c is Transform)) copy.Attach(c.Copy());
			foreach (Transform child in transform.children) child.gameObject.Clone().transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy () { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled here only changes the flag, unlike Unity, where it also calls OnEnable
		/// or OnDisable on a MonoBehaviour.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines(this); }

		internal override Component Copy ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awake = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>
		/// World position here is the parent's position plus the local one, unlike Unity, which
		/// also applies the parent's rotation and scale.
		/// </summary>
		public Vector3 position {
			get { return ReferenceEquals(parentTransform, null) ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = ReferenceEquals(parentTransform, null) ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				SetParent(value);
				position = world;
			}
		}

		internal void SetParent (Transform newParent)
		{
			if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (!ReferenceEquals(newParent, null)) newParent.children.Add(this);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float wakeTime;
		internal bool stopped;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
