using System;
using System.Collections.Generic;
using UnityEngine;

// A scene as a short table instead of a Unity scene file: the scripts it holds (each on its own object named after
// the script class, or on a named object), and only where a flow needs it: which field slot is which object, array
// lengths, tags, start states and positions.
public class Scene
{
	public readonly string Name;
	internal readonly List<KeyValuePair<Type, string>> Scripts = new List<KeyValuePair<Type, string>>();
	internal readonly Dictionary<string, string> Slots = new Dictionary<string, string>();
	internal readonly Dictionary<string, int> Lengths = new Dictionary<string, int>();
	internal readonly Dictionary<string, string> Tags = new Dictionary<string, string>();
	internal readonly Dictionary<string, Vector3> Places = new Dictionary<string, Vector3>();
	internal readonly Dictionary<string, Vector3[]> Paths = new Dictionary<string, Vector3[]>();
	internal readonly Dictionary<string, string> Parents = new Dictionary<string, string>();
	internal readonly HashSet<string> Inactive = new HashSet<string>();
	internal readonly HashSet<string> NoCollider = new HashSet<string>();

	public Scene(string name, params Type[] scripts)
	{
		Name = name;
		foreach (Type t in scripts) Add(t);
	}

	// The script on its own object named after the class, or on the object of that name (e.g. "Level2Manager.soundOn").
	public Scene Add(Type script, string on = null) { Scripts.Add(new KeyValuePair<Type, string>(script, on ?? script.Name)); return this; }

	// The field slot "Owner.field" or "Owner.field[i]" is the object named obj.
	public Scene Slot(string field, string obj) { Slots[field] = obj; return this; }

	public Scene Len(string field, int length) { Lengths[field] = length; return this; }

	public Scene Tag(string tag, params string[] objs) { foreach (string o in objs) Tags[o] = tag; return this; }

	// The children show, hide and move with the parent.
	public Scene Child(string parent, params string[] children) { foreach (string c in children) Parents[c] = parent; return this; }

	public Scene Off(params string[] objs) { Inactive.UnionWith(objs); return this; }

	public Scene ColliderOff(params string[] objs) { NoCollider.UnionWith(objs); return this; }

	public Scene At(string obj, float x, float y) { Places[obj] = new Vector3(x, y, 0); return this; }

	public Scene Path(string name, params Vector3[] nodes) { Paths[name] = nodes; return this; }
}
