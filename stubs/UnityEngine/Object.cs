// Stand-in for Unity's object model: Object, GameObject, Component, Transform, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { if (!IsNull(obj)) Player.destroyQueue.Add(obj); }
		/// <summary>
		/// Called on a child, this keeps the child's whole root tree, whereas Unity only honours
		/// root objects here.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			if (go != null) go.transform.root.gameObject.kept = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Remap(map);
			copy.AwakeTree();
			return original is GameObject ? copy : map[original];
		}
		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute { }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		/// <summary>
		/// Internal here, unlike Unity, whose GameObject(string) constructor is public.
		/// </summary>
		internal GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Player.roots.Add(transform);
		}

		internal bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Sends no OnEnable or OnDisable, which Unity does on every change, and turning an object
		/// on only wakes components not yet awoken.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) AwakeTree();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Player.FindType(className)); }
		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.type) == null) AddComponent(req.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!Player.building && activeInHierarchy) Player.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T) return c as T;
			return null;
		}
		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}
		void Collect(Type type, List<Component> found)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in transform.children) child.gameObject.Collect(type, found);
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (Transform root in Player.roots.ToArray())
			{
				Transform t = root.FindBelow(parts);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name);
			Player.roots.Remove(copy.transform);
			copy.tag = tag; copy.layer = layer; copy.activeSelf = activeSelf;
			copy.components.Clear();
			map[this] = copy;
			foreach (Component c in components)
			{
				if (c.destroyed) continue;
				// Every field is copied shallowly, including those Unity does not serialize and so
				// would leave at their defaults in the clone.
				Component cc = (Component)c.ShallowCopy();
				cc.gameObject = copy;
				if (cc is Behaviour) { ((Behaviour)cc).awoken = false; ((Behaviour)cc).started = false; }
				copy.components.Add(cc);
				map[c] = cc;
			}
			Transform t = copy.GetComponent<Transform>();
			copy.transform = t;
			t.ResetLinks();
			Player.roots.Add(t);
			if (parent != null) t.SetParent(parent);
			foreach (Transform child in transform.children) child.gameObject.CloneTree(t, map);
			return copy;
		}

		// References inside the copied tree point at the copies, as Unity's Instantiate does.
		internal void Remap(Dictionary<Object, Object> map)
		{
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				for (Type type = c.GetType(); type != null && type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(c) as Object;
						if (!ReferenceEquals(value, null) && map.ContainsKey(value)) f.SetValue(c, map[value]);
					}
				}
			}
			foreach (Transform child in transform.children) child.gameObject.Remap(map);
		}

		internal void AwakeTree()
		{
			if (Player.building || !activeInHierarchy) return;
			foreach (Component c in components.ToArray()) Player.Awake(c);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.AwakeTree();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			// A name with no matching method throws a NullReferenceException here, whereas Unity
			// logs an error instead.
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waiting;
		internal double until;
		internal bool done;
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition = new Vector3(0, 0, 0);
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}
		// Keeps the world placement, as setting parent does in Unity.
		internal void SetParent(Transform value)
		{
			Vector3 p = position; Quaternion r = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this); else Player.roots.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this); else Player.roots.Add(this);
			position = p; rotation = r;
		}
		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : Quaternion.Mul(parentTransform.rotation, localRotation); }
			set { localRotation = parentTransform == null ? value : Quaternion.Mul(Quaternion.Inverse(parentTransform.rotation), value); }
		}
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}
		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}
		public Vector3 up { get { return Quaternion.Mul(rotation, Vector3.up); } }

		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		internal Vector3 TransformPoint(Vector3 p) { return Vector3.Add(position, Quaternion.Mul(rotation, Vector3.Scale(lossyScale, p))); }
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Mul(Quaternion.Inverse(rotation), Vector3.Sub(p, position));
			Vector3 s = lossyScale;
			return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public void Rotate(Vector3 euler) { localRotation = Quaternion.Mul(localRotation, Quaternion.Euler(euler)); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(Vector3.Sub(worldPosition, position), Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { rotation = Quaternion.LookRotation(Vector3.Sub(target.position, position), worldUp); }

		public Transform FindChild(string name) { return FindPath(name.Split('/'), -1); }
		internal Transform FindPath(string[] parts, int index)
		{
			if (index >= 0 && name != parts[index]) return null;
			if (index == parts.Length - 1) return this;
			foreach (Transform child in children)
			{
				Transform t = child.FindPath(parts, index + 1);
				if (t != null) return t;
			}
			return null;
		}
		internal Transform FindBelow(string[] parts)
		{
			if (!gameObject.activeInHierarchy) return null;
			Transform t = FindPath(parts, 0);
			if (t != null && t.gameObject.activeInHierarchy) return t;
			foreach (Transform child in children.ToArray())
			{
				t = child.FindBelow(parts);
				if (t != null) return t;
			}
			return null;
		}
		internal void ResetLinks() { children = new List<Transform>(); parentTransform = null; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
