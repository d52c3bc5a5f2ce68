// Stand-in for the Unity engine's objects, components and transforms. It is not Unity: a plain
// scene with no drawing, holding only what the game's scripts, the other stand-ins and the
// console start call. Engine.cs runs the frame loop over it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			Object copy = Copy(original);
			Engine.Activated(Owner(copy));
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Copy(original);
			Owner(copy).transform.position = position;
			Owner(copy).transform.rotation = rotation;
			Engine.Activated(Owner(copy));
			return copy;
		}

		static GameObject Owner(Object o)
		{
			return o as GameObject ?? ((Component)o).gameObject;
		}

		/// <summary>Copies the object with its children and components; references inside the copy point into the copy.</summary>
		static Object Copy(Object original)
		{
			GameObject source = Owner(original);
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, copies);
			// Every instance field from the component's type down to Component is copied, except
			// MonoBehaviour's own. Private fields are included, and references are remapped into
			// the copy. Unity copies only serialized fields.
			foreach (var pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
						if (t != typeof(MonoBehaviour)) foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object value = f.GetValue(pair.Key);
							f.SetValue(pair.Value, value is Object o && copies.TryGetValue(o, out Object mapped) ? mapped : value);
						}
			copy.name = source.name + "(Clone)";
			return copies[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(source.name) { layer = source.layer, activeSelf = source.activeSelf };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
					copies[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform)
				Clone(child.gameObject, copy.transform, copies);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.destroyed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			Engine.kept.Add(Owner(obj));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy)
				{
					if (type.IsInstanceOfType(g)) found.Add(g);
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
				}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, prefab;
		public int layer;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.activeSelf || t.gameObject.prefab || t.gameObject.destroyed) return false;
				return true;
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Add(new T());
			if (Engine.started && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T found && !c.destroyed) return found;
			return null;
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was) Engine.Activated(this);
		}

		/// <summary>
		/// Only the exact name matches; Unity's GameObject.Find also accepts a path separated by
		/// slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>Calls the named method, public or not, on each component; never on an inactive object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine at once up to its first yield; Engine resumes it later.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = new Quaternion(0, 0, 0, 1);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Only the world position is kept; Unity keeps world rotation and scale as well,
				// so here the new parent's rotation and scale change the child's.
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			// Parent rotation is ignored: the world position is the parent's position plus the
			// local position scaled by the parent's lossyScale, whereas Unity also rotates it by
			// the parent's rotation.
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale, d = value - parent.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		internal void Detach()
		{
			parentTransform?.children.Remove(this);
			parentTransform = null;
		}
	}
}
