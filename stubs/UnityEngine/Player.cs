// Stand-in for the Unity player loop: scene loading, the frame, messages, coroutines, physics steps and the host's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	public class Drawn
	{
		public string Kind, Text;
		public Rect Area;
		public override string ToString() { return Kind + " " + Area + " " + Text; }
	}

	public static class Player
	{
		// The host's hooks: where printed lines go, and who builds a scene by name.
		public static Action<string> Output = Console.WriteLine;
		public static Action<string> SceneBuilder;
		public static List<Drawn> Drawn = new List<Drawn>();

		internal const float FixedStep = 0.02f;
		internal static List<Transform> roots = new List<Transform>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		internal static string pendingLevel;
		internal static Vector2? click;
		internal static string typed;
		static HashSet<string> touching = new HashSet<string>();

		public static void Print(string line) { Output(line); }

		public static void Connect(bool client) { Network.peer = client ? NetworkPeerType.Client : NetworkPeerType.Server; }

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		// The host's input for the next frame.
		public static void Click(float x, float y) { click = new Vector2(x, y); }
		public static void Type(string text) { typed = text; }
		public static void Key(string name) { Input.down = (KeyCode)Enum.Parse(typeof(KeyCode), name); }
		public static void Touch(params float[] xy)
		{
			Input.fingers.Clear();
			for (int i = 0; i + 1 < xy.Length; i += 2)
				Input.fingers.Add(new Touch { pos = new Vector2(xy[i], xy[i + 1]), state = TouchPhase.Began });
		}
		public static void Drag(params float[] xy)
		{
			for (int i = 0; i < Input.fingers.Count && 2 * i + 1 < xy.Length; i++)
			{
				Vector2 to = new Vector2(xy[2 * i], xy[2 * i + 1]);
				Input.fingers[i] = new Touch { pos = to, delta = new Vector2(to.x - Input.fingers[i].pos.x, to.y - Input.fingers[i].pos.y), state = TouchPhase.Moved };
			}
		}
		public static void Lift()
		{
			for (int i = 0; i < Input.fingers.Count; i++)
				Input.fingers[i] = new Touch { pos = Input.fingers[i].pos, state = TouchPhase.Ended };
		}

		public static List<GameObject> Objects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (Transform r in roots.ToArray()) Walk(r, all);
			return all;
		}
		static void Walk(Transform t, List<GameObject> all)
		{
			if (t.gameObject.destroyed) return;
			all.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) Walk(c, all);
		}

		// Builds a new scene now, keeping what DontDestroyOnLoad kept.
		public static void Load(string level)
		{
			pendingLevel = null;
			foreach (Transform r in roots.ToArray())
				if (!r.gameObject.kept) Kill(r.gameObject);
			Application.level = level;
			Time.sinceLoad = 0;
			touching.Clear();
			Print("level " + level);
			building = true;
			try { if (SceneBuilder != null) SceneBuilder(level); }
			finally { building = false; }
			foreach (Transform r in roots.ToArray()) r.gameObject.AwakeTree();
		}

		public static void Frame()
		{
			// Every frame is exactly one 0.02 step with one FixedUpdate, while Unity's frame
			// length varies and may run no FixedUpdate or several.
			Time.delta = FixedStep * Time.timeScale;
			Time.now += Time.delta;
			Time.sinceLoad += Time.delta;
			List<Behaviour> live = Live();
			foreach (Behaviour b in live)
				if (!b.started && Alive(b)) { b.started = true; object r = Send(b, "Start"); if (r is IEnumerator) StartCoroutine((MonoBehaviour)b, (IEnumerator)r); }
			// No LateUpdate is sent, which Unity calls after every Update.
			foreach (Behaviour b in live) if (Alive(b)) Send(b, "Update");
			if (Time.delta > 0)
			{
				foreach (Behaviour b in live) if (Alive(b)) Send(b, "FixedUpdate");
				StepPhysics();
			}
			RunCoroutines();
			Drawn.Clear();
			// OnGUI runs once a frame here, whereas Unity calls it for each GUI event, such as
			// layout and repaint, often several times a frame.
			foreach (Behaviour b in Live()) if (Alive(b) && b.started) { GUI.BeginFrame(); Send(b, "OnGUI"); }
			click = null;
			typed = null;
			// Destroyed objects get no OnDestroy message, which Unity sends.
			foreach (Object o in destroyQueue.ToArray())
			{
				if (o is GameObject) Kill((GameObject)o);
				else if (o is Component) { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
			}
			destroyQueue.Clear();
			Input.down = KeyCode.None;
			for (int i = Input.fingers.Count - 1; i >= 0; i--)
			{
				if (Input.fingers[i].state == TouchPhase.Ended) Input.fingers.RemoveAt(i);
				else Input.fingers[i] = new Touch { pos = Input.fingers[i].pos, state = TouchPhase.Stationary };
			}
			if (pendingLevel != null) Load(pendingLevel);
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			foreach (Transform c in g.transform.children.ToArray()) Kill(c.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			roots.Remove(g.transform);
		}

		static bool Alive(Behaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		static List<Behaviour> Live()
		{
			List<Behaviour> all = new List<Behaviour>();
			foreach (GameObject g in Objects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is Behaviour && ((Behaviour)c).awoken) all.Add((Behaviour)c);
			return all;
		}

		internal static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject g in Objects())
				foreach (Component c in g.components)
					if (c is Collider && ((Collider)c).Live) all.Add((Collider)c);
			return all;
		}

		internal static void Awake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		// Calls a Unity message on a component, whatever its visibility, matching the argument count.
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static object Send(Component c, string message, params object[] args)
		{
			string key = c.GetType().FullName + "." + message + "/" + args.Length;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == message && candidate.GetParameters().Length == args.Length) m = candidate;
				messages[key] = m;
			}
			if (m == null) return null;
			// Unity logs a script's exception and goes on with the frame.
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Print("log " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); return null; }
		}
		static void SendAll(GameObject g, string message, object arg)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour) || !Alive((Behaviour)c)) continue;
				Send(c, message, arg);
				if (message == "OnTriggerEnter") Send(c, message);
			}
		}

		static void StepPhysics()
		{
			foreach (GameObject g in Objects())
			{
				Rigidbody body = g.rigidbody;
				if (body != null && g.activeInHierarchy) body.Step(Time.delta);
			}
			List<Collider> all = Colliders();
			HashSet<string> now = new HashSet<string>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !a.Overlaps(b)) continue;
					string key = a.GetHashCode() + ":" + b.GetHashCode();
					now.Add(key);
					if (touching.Contains(key)) continue;
					if (a.isTrigger && rb != null) Trigger(a, b, rb);
					if (b.isTrigger && ra != null) Trigger(b, a, ra);
					if (!a.isTrigger && !b.isTrigger)
					{
						// Only enter messages are sent, whereas Unity also sends OnCollisionStay
						// and OnCollisionExit and the trigger stay and exit messages.
						SendAll((ra ?? (Component)a).gameObject, "OnCollisionEnter", new Collision { collider = b });
						SendAll((rb ?? (Component)b).gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			touching = now;
		}
		static void Trigger(Collider trigger, Collider other, Rigidbody body)
		{
			SendAll(trigger.gameObject, "OnTriggerEnter", other);
			if (other.gameObject != body.gameObject) SendAll(other.gameObject, "OnTriggerEnter", trigger);
			if (body.gameObject != trigger.gameObject) SendAll(body.gameObject, "OnTriggerEnter", trigger);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (Advance(co)) coroutines.Add(co);
			return co;
		}
		// Runs to the next yield; false once the routine has ended.
		static bool Advance(Coroutine co)
		{
			if (!co.routine.MoveNext()) { co.done = true; return false; }
			object y = co.routine.Current;
			if (y is WaitForSeconds) co.until = Time.now + ((WaitForSeconds)y).seconds - 1e-4;
			co.waiting = y;
			return true;
		}
		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (co.waiting is WaitForSeconds && Time.now < co.until) continue;
				if (co.waiting is Coroutine && !((Coroutine)co.waiting).done) continue;
				if (co.waiting is WWW) ((WWW)co.waiting).Finish();
				if (!Advance(co)) coroutines.Remove(co);
			}
		}
	}
}
