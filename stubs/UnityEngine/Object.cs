// Stand-in for the Unity engine (UnityEngine), Unity 3 behaviour kept plain: objects, game objects,
// components and the messages sent to them. It draws nothing; it holds the state the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		public static bool operator ==(Object a, Object b) { return Alive(a) ? (object)a == (object)b : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame; a game object takes its children along.</summary>
		public static void Destroy(Object o)
		{
			if (Alive(o) && !Engine.toDestroy.Contains(o)) Engine.toDestroy.Add(o);
		}

		/// <summary>Copies a game object (or the object of a component) with its children and components.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var copies = new List<GameObject>();
			GameObject copy = Copy(source, null, copies);
			foreach (GameObject go in copies) go.Wake();
			if (original is Component) return copy.components[source.components.IndexOf((Component)original)];
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is Component ? ((Component)copy).transform : ((GameObject)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, List<GameObject> copies)
		{
			// Every copied child also gets "(Clone)" appended, whereas Unity appends it only to
			// the root copy.
			var go = new GameObject(source.name + "(Clone)");
			copies.Add(go);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.rotation = source.transform.rotation;
			go.transform.localScale = source.transform.localScale;
			if ((object)parent != null) go.transform.SetParentLocal(parent);
			for (int i = 1; i < source.components.Count; i++)
				go.components.Add(source.components[i].CopyFor(go));
			foreach (Transform child in source.transform.children.ToArray())
				Copy(child.gameObject, go.transform, copies);
			return go;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.Live())
				if (go.activeSelf)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal bool inScene = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>Unity 3: sets this object's own flag only.</summary>
		public bool active
		{
			get { return activeSelf; }
			set { SetActive(new List<GameObject> { this }, value); }
		}

		public void SetActiveRecursively(bool state)
		{
			var all = new List<GameObject>();
			Collect(transform, all);
			SetActive(all, state);
		}

		static void Collect(Transform t, List<GameObject> all)
		{
			all.Add(t.gameObject);
			foreach (Transform child in t.children) Collect(child, all);
		}

		/// <summary>
		/// Deactivation here only stops coroutines and sends no OnDisable, unlike Unity, which
		/// calls OnDisable on each enabled behaviour.
		/// </summary>
		static void SetActive(List<GameObject> objects, bool state)
		{
			var changed = new List<GameObject>();
			foreach (GameObject go in objects)
				if (go.activeSelf != state)
				{
					go.activeSelf = state;
					changed.Add(go);
				}
			foreach (GameObject go in changed)
			{
				if (state) go.Wake();
				else foreach (Component c in go.components) if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
			}
		}

		/// <summary>Awake (once) and OnEnable for the components of an active object in the scene.</summary>
		internal void Wake()
		{
			foreach (Component c in components.ToArray())
				c.Wake();
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeSelf) c.Wake();
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>Calls the named method, public or not, on every component; no receiver prints an error.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= c.Receive(methodName, value);
			if (!received) Engine.Print("error: SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Live())
				if (go.activeSelf && go.name == name) return go;
			return null;
		}

		/// <summary>
		/// A tag that was never defined simply yields an empty array in this stub, unlike Unity,
		/// which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Engine.Live())
				if (go.activeSelf && go.tag == tag) found.Add(go);
			return found.ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal virtual Component CopyFor(GameObject go)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			c.awoken = false;
			return c;
		}

		internal void Wake()
		{
			if (!gameObject.activeSelf || !gameObject.inScene || gameObject.destroyed || destroyed || Engine.loading) return;
			if (!awoken)
			{
				awoken = true;
				Receive("Awake", null);
			}
			Receive("OnEnable", null);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod)
					{
						found = m;
						break;
					}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Runs a message on this component; a method that returns IEnumerator runs as a coroutine.</summary>
		internal bool Receive(string name, object value)
		{
			MethodInfo m = Method(GetType(), name);
			if (m == null || !(this is MonoBehaviour)) return false;
			try
			{
				object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator) ((MonoBehaviour)this).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Engine.Error(e.InnerException);
			}
			return true;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> routines = new List<Coroutine>();

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			routines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in routines) c.done = true;
			routines.Clear();
		}

		internal override Component CopyFor(GameObject go)
		{
			var c = (MonoBehaviour)base.CopyFor(go);
			c.started = false;
			c.routines = new List<Coroutine>();
			return c;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float waitUntil = -1;
		internal int frame;

		internal bool Due { get { return waitUntil >= 0 ? Time.time + 0.0001f >= waitUntil : Engine.frameCount > frame; } }

		internal void Step()
		{
			try
			{
				if (!routine.MoveNext())
				{
					Finish();
					return;
				}
			}
			catch (Exception e)
			{
				Engine.Error(e);
				Finish();
				return;
			}
			frame = Engine.frameCount;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			waitUntil = wait != null ? Time.time + wait.seconds : -1;
		}

		void Finish()
		{
			done = true;
			owner.routines.Remove(this);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		/// <summary>
		/// Rotation is kept per transform and is not combined with the parent's, unlike Unity,
		/// where a child turns with its parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform _parent;
		internal List<Transform> children = new List<Transform>();

		/// <summary>The parent's position plus localPosition.</summary>
		public Vector3 position
		{
			// Only positions are added, so a parent's rotation and scale never move its children,
			// unlike Unity.
			get { return (object)_parent != null ? _parent.position + localPosition : localPosition; }
			set { localPosition = (object)_parent != null ? value - _parent.position : value; }
		}

		/// <summary>Keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				SetParentLocal(value);
				position = p;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if ((object)_parent != null) _parent.children.Remove(this);
			_parent = value;
			if ((object)value != null) value.children.Add(this);
		}

		public int childCount { get { return children.Count; } }

		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

		internal override Component CopyFor(GameObject go) { throw new InvalidOperationException("a transform is copied with its object"); }
	}
}
