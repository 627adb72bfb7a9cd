// Stand-in for the Unity engine (not rebuilt): objects, components and the scene that the host's
// frames run, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			Func<object, object> map = o => o is Object && copies.ContainsKey((Object)o) ? copies[(Object)o] : o;
			Owner(original).Copy(copies, null);
			// References inside the copied hierarchy point at the copies, as in the engine.
			foreach (Component copy in copies.Values.OfType<Component>())
				for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(copy);
						Object[] array = value as Object[];
						if (array != null) {
							array = (Object[])array.Clone();
							for (int i = 0; i < array.Length; i++)
								array[i] = (Object)map(array[i]);
						}
						f.SetValue(copy, array ?? map(value));
					}
			return copies[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Owner(copy).transform.position = position;
			Owner(copy).transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removal happens at once here, unlike Unity, which destroys the object only after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component)
				((Component)obj).gameObject.components.Remove((Component)obj);
			else
				((GameObject)obj).Leave();
		}

		public static void Destroy(Object obj, float t)
		{
			Application.timers.Add(new KeyValuePair<float, Action>(Time.time + t, () => Destroy(obj)));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Owner(target).keep = true;
		}

		public static T[] FindObjectsOfType<T>()
		{
			return GameObject.scene.Where(g => g.live).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		static GameObject Owner(Object obj)
		{
			return obj as GameObject ?? ((Component)obj).gameObject;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool inScene, keep;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>A prefab stays out of the scene until it is instantiated.</summary>
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (!prefab)
				Enter();
		}

		internal bool live
		{
			get { return inScene && active && (transform.parent == null || transform.parent.gameObject.live); }
		}

		void Enter()
		{
			inScene = true;
			scene.Add(this);
		}

		internal void Leave()
		{
			inScene = false;
			scene.Remove(this);
			foreach (Transform child in transform.children)
				child.gameObject.Leave();
		}

		internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name, true);
			copy.tag = tag;
			copy.active = active;
			copy.components.Clear();
			copies[this] = copy;
			foreach (Component c in components) {
				Component k = c.Clone();
				k.gameObject = copy;
				copy.components.Add(k);
				copies[c] = k;
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			copy.Enter();
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copies, copy.transform);
			return copy;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponent(type) ?? transform.children.Select(c => c.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// Only an exact name matches here, while Unity's Find also takes a path with '/' through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(g => g.live && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return scene.Where(g => g.live && g.tag == tag).ToArray();
		}

		/// <summary>Calls the method of that name on each component that has one.</summary>
		public void SendMessage(string methodName, params object[] args)
		{
			// A message that no component takes is silently ignored here, whereas Unity logs an
			// error by default.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				b.Call(methodName, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone()
		{
			Component copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour)
				((MonoBehaviour)copy).awoken = ((MonoBehaviour)copy).started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Application.timers.Add(new KeyValuePair<float, Action>(Time.time + time, () => Call(methodName)));
		}

		/// <summary>Calls a message by name, as the engine does: a derived class's method hides its base's.</summary>
		internal void Call(string methodName, params object[] args)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name != methodName || ps.Length != args.Length)
						continue;
					m.Invoke(this, args.Select((a, i) => a is IConvertible ? Convert.ChangeType(a, ps[i].ParameterType, CultureInfo.InvariantCulture) : a).ToArray());
					return;
				}
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			// Setting a parent neither removes the transform from its old parent's children nor
			// makes position follow the parent, unlike Unity, where a child moves with its parent.
			set
			{
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int GetChildCount()
		{
			return children.Count;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}
}
