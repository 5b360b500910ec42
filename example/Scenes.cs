// The inspector's and the scene files' part: each scene's objects, with the names its scripts look up and every public field filled.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;

public static partial class Scenes
{
	static readonly Dictionary<string, Action> table = new Dictionary<string, Action>();

	static Scenes()
	{
		Menus();
		ClassicRaces();
		AiRaces();
		ArRaces();
		Multiplayer();
		Leaderboards();
	}

	public static void Build(string name)
	{
		Action build;
		if (!table.TryGetValue(name, out build))
		{
			Player.Print("scene " + name + " is empty: no script in src/ belongs to it");
			return;
		}
		build();
		foreach (GameObject g in Player.Objects())
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) Fill(c);
	}

	public static GameObject Obj(string name, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent;
			g.transform.localPosition = new Vector3(0, 0, 0);
		}
		return g;
	}

	// An object carrying the given scripts, in order.
	public static GameObject Obj(string name, Transform parent, params Type[] scripts)
	{
		GameObject g = Obj(name, parent);
		foreach (Type t in scripts) g.AddComponent(t);
		return g;
	}

	public static Vector3 At(float x, float y, float z) { return new Vector3(x, y, z); }

	// Sets a script's field by name, for the references its type alone can't tell.
	public static void Set(Component c, string field, object value) { c.GetType().GetField(field).SetValue(c, value); }

	// An audio source with its clip, as the inspector holds it.
	public static AudioSource Sound(GameObject g, string clip)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	// A box collider of the given size; a trigger on layer 2, so the ground rays pass through it.
	public static Collider Box(GameObject g, Vector3 size, bool trigger)
	{
		Collider box = g.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = trigger;
		if (trigger) g.layer = 2;
		return box;
	}

	// A flat ground box with its top at y 0 and a closed oval path 1 above it: two bends of the given radius joined
	// by straights along x, points evenly spaced from the middle of a straight, as a start line sits, the last on the first.
	public static Transform[] Track(string name, Vector3 centre, float radius, float straight)
	{
		GameObject ground = Obj(name + " ground");
		ground.transform.position = At(centre.x, -0.5f, centre.z);
		Box(ground, At(straight + 2 * radius + 20, 1, 2 * radius + 20), false);
		Transform path = Obj(name).transform;
		float bend = Mathf.PI * radius, length = 2 * straight + 2 * bend;
		int n = 60;
		Transform[] points = new Transform[n + 1];
		for (int i = 0; i <= n; i++)
		{
			float s = (length * (i % n) / n + straight / 2) % length, x, z;
			if (s < straight) { x = -straight / 2 + s; z = -radius; }
			else if (s < straight + bend) { float a = (s - straight) / radius; x = straight / 2 + radius * Mathf.Sin(a); z = -radius * Mathf.Cos(a); }
			else if (s < 2 * straight + bend) { x = straight / 2 - (s - straight - bend); z = radius; }
			else { float a = (s - 2 * straight - bend) / radius; x = -straight / 2 - radius * Mathf.Sin(a); z = radius * Mathf.Cos(a); }
			points[i] = Obj("P" + i, path).transform;
			points[i].position = At(centre.x + x, 1, centre.z + z);
		}
		return points;
	}

	// A trigger box across the path at the given fraction of it.
	public static GameObject Gate(string name, Transform[] path, float at, params Type[] scripts)
	{
		GameObject gate = Obj(name, null, scripts);
		gate.transform.position = iTween.PointOnPath(path, at);
		gate.transform.LookAt(iTween.PointOnPath(path, at + 0.01f));
		Box(gate, At(6, 4, 0.5f), true);
		return gate;
	}

	// The slot: the character moved along the path by its controller, with the joint anchor Cube1 and the reset marker
	// Controller under it; the car hangs from Cube1 by its joint, turned 270 degrees from the character as the car
	// scripts' reset puts it, its pivot 0.25 under the track, as the car scripts' ground ray expects.
	public static GameObject Car(string carName, string characterName, Type controller, Transform[] path, params Type[] scripts)
	{
		GameObject character = Obj(characterName, null, controller);
		character.transform.position = At(path[0].position.x, 0, path[0].position.z);
		character.transform.LookAt(At(path[1].position.x, 0, path[1].position.z));
		Set(character.GetComponent<MonoBehaviour>(), "controlPath", path);
		Set(character.GetComponent<MonoBehaviour>(), "character", character.transform);
		GameObject anchor = Obj("Cube1", character.transform);
		anchor.transform.localPosition = At(0, -0.25f, 0);
		anchor.AddComponent<Rigidbody>().isKinematic = true;
		Obj("Controller", character.transform).transform.localPosition = At(0, -0.25f, 0);

		GameObject car = Obj(carName);
		car.transform.position = anchor.transform.position;
		car.transform.eulerAngles = At(0, character.transform.eulerAngles.y + 270, 0);
		car.layer = 2;
		car.AddComponent<Rigidbody>();
		Sound(car, "drift").loop = true;
		Box(car, At(0.6f, 0.2f, 0.6f), false).center = At(0, 0.35f, 0);
		ConfigurableJoint joint = car.AddComponent<ConfigurableJoint>();
		joint.yMotion = ConfigurableJointMotion.Free;
		joint.angularZMotion = ConfigurableJointMotion.Limited;
		joint.connectedBody = anchor.rigidbody;
		foreach (Type t in scripts) car.AddComponent(t);
		return car;
	}

	// Fills every public field still empty by its type, as the inspector would hold it.
	static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) != null || f.IsInitOnly) continue;
			Type t = f.FieldType;
			object value = null;
			if (typeof(Texture).IsAssignableFrom(t)) value = new Texture2D { name = f.Name };
			else if (t == typeof(GUISkin) || t == typeof(Font) || t == typeof(Material) || t == typeof(AudioClip))
			{
				UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
				o.name = f.Name;
				value = o;
			}
			else if (t == typeof(GUIStyle)) value = new GUIStyle();
			else if (t == typeof(GameObject))
			{
				GameObject g = Obj(f.Name, c.transform);
				g.AddComponent<MeshRenderer>();
				value = g;
			}
			else if (t == typeof(Transform)) value = Obj(f.Name, c.transform).transform;
			else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) value = c.gameObject.GetComponent(t) ?? Obj(f.Name, c.transform).AddComponent(t);
			if (value != null) f.SetValue(c, value);
		}
	}
}
