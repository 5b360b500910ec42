// The inspector's and the scene files' part: each scene's objects, with the names its scripts look up and every public field filled.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;

public static partial class Scenes
{
	public static bool Client;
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
			else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) value = Obj(f.Name, c.transform).AddComponent(t);
			if (value != null) f.SetValue(c, value);
		}
	}
}
