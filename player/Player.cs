using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

// Does Unity's part for the game's scripts: builds a scene from its table, fills the empty public references as the
// scene data would, runs frames of simulated time and turns typed commands into taps, drags and key presses.
public class Player
{
	public string SceneName { get; private set; }
	public bool Quit { get { return Host.QuitRequested; } }

	static readonly Type[] Parts = { typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource),
		typeof(UnityEngine.UI.Image), typeof(UnityEngine.UI.ScrollRect), typeof(ParticleSystem), typeof(MeshRenderer) };
	static readonly Assembly GameCode = typeof(PolicyStart).Assembly;

	Scene table;
	Dictionary<string, GameObject> made;
	List<MonoBehaviour> unfilled;
	int placed;

	public static Scene Table(string name)
	{
		MethodInfo m = typeof(SceneTables).GetMethod(name, BindingFlags.Static | BindingFlags.Public);
		return m == null ? null : (Scene)m.Invoke(null, null);
	}

	// Replaces the scene (objects kept by DontDestroyOnLoad stay) and runs its first frame.
	public bool Load(string name)
	{
		Scene next = Table(name);
		if (next == null) { Host.Print("no scene " + name); Host.PendingScene = null; return false; }
		Host.ClearScene();
		Host.BeginLoad();
		table = next;
		made = new Dictionary<string, GameObject>();
		unfilled = new List<MonoBehaviour>();
		placed = 0;
		foreach (var s in table.Scripts) unfilled.Add((MonoBehaviour)Get(s.Value, true).AddComponent(s.Key));
		for (int i = 0; i < unfilled.Count; i++) Fill(unfilled[i]);
		foreach (var p in table.Paths)
		{
			iTweenPath path = Get("path " + p.Key, false).AddComponent<iTweenPath>();
			path.pathName = p.Key;
			path.nodes = p.Value;
		}
		// Placed before parenting, so each object starts where the table puts it.
		foreach (var p in table.Places) Get(p.Key, true).transform.position = p.Value;
		foreach (var c in table.Parents) Get(c.Key, true).transform.parent = Get(c.Value, true).transform;
		foreach (var t in table.Tags) Get(t.Key, true).tag = t.Value;
		foreach (string o in table.NoCollider) Get(o, true).GetComponent<BoxCollider2D>().enabled = false;
		foreach (string o in table.Inactive) Get(o, true).SetActive(false);
		SceneName = name;
		Host.Print("scene " + name);
		Host.EndLoad();
		Frame();
		return true;
	}

	GameObject Get(string name, bool withParts)
	{
		GameObject go;
		if (made.TryGetValue(name, out go)) return go;
		go = new GameObject(name);
		if (withParts) foreach (Type t in Parts) go.AddComponent(t);
		// An AudioSource plays the clip the scene gave it; here a blank one named after its object.
		if (withParts) go.GetComponent<AudioSource>().clip = new AudioClip { name = name };
		// Objects stand apart, far from where the game moves things, so nothing overlaps until it is dragged or sent there.
		go.transform.position = new Vector3(-60 + placed % 30 * 4, 40 + placed / 30 * 4, 0);
		placed++;
		made[name] = go;
		return go;
	}

	void Fill(MonoBehaviour script)
	{
		string owner = script.gameObject.name;
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			string key = owner + "." + f.Name;
			object value = f.GetValue(script);
			if (f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.GetElementType()))
			{
				if (value != null && ((Array)value).Length > 0) continue;
				Type e = f.FieldType.GetElementType();
				int n;
				if (!table.Lengths.TryGetValue(key, out n)) n = e == typeof(AudioClip) || e == typeof(Sprite) ? 16 : 10;
				Array items = Array.CreateInstance(e, n);
				for (int i = 0; i < n; i++) items.SetValue(Resolve(key + "[" + i + "]", e), i);
				f.SetValue(script, items);
			}
			else if (value == null && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
				f.SetValue(script, Resolve(key, f.FieldType));
		}
	}

	object Resolve(string key, Type t)
	{
		string name;
		if (table.Slots.TryGetValue(key, out name)) return Part(Get(name, true), t);
		if (t == typeof(AudioClip)) return new AudioClip { name = key };
		if (t == typeof(Sprite)) return new Sprite { name = key };
		if (t.Assembly == GameCode)
		{
			foreach (GameObject go in made.Values)
				if (go.GetComponent(t) != null) return go.GetComponent(t);
			foreach (GameObject go in Host.Objects)
				if (go.activeInHierarchy && go.GetComponent(t) != null) return go.GetComponent(t);
			MonoBehaviour added = (MonoBehaviour)Get(t.Name, true).AddComponent(t);
			unfilled.Add(added);
			return added;
		}
		if (t == typeof(GameObject)) return Get(key, true);
		if (typeof(Transform).IsAssignableFrom(t)) return Get(key, made.ContainsKey(key)).transform;
		if (typeof(Component).IsAssignableFrom(t)) return Part(Get(key, true), t);
		return null;
	}

	static object Part(GameObject go, Type t)
	{
		if (t == typeof(GameObject)) return go;
		return go.GetComponent(t) ?? go.AddComponent(t);
	}

	// The active object of that name, or else the first active one carrying that tag.
	public GameObject Find(string name)
	{
		GameObject tagged = null, any = null;
		foreach (GameObject go in Host.Objects)
		{
			if (go.name == name && go.activeInHierarchy) return go;
			if (go.name == name && any == null) any = go;
			if (go.tag == name && go.activeInHierarchy && tagged == null) tagged = go;
		}
		return tagged ?? any;
	}

	// One frame, then the scene change the game asked for, if any.
	public void Frame()
	{
		Host.Frame();
		if (Host.PendingScene != null) Load(Host.PendingScene);
	}

	public void Wait(float seconds)
	{
		for (int n = (int)Math.Ceiling(seconds / Host.FrameStep - 1e-3); n > 0 && !Quit; n--) Frame();
	}

	public bool Tap(string name)
	{
		GameObject go = Find(name);
		if (go == null || !Host.Press(go)) { Host.Print("miss " + name); Frame(); return false; }
		Frame();
		Host.Release();
		Frame();
		return true;
	}

	// Press name, move it to target over half a second, hold it there for the seconds given, release.
	public bool Drag(string name, string target, float hold = 0)
	{
		GameObject go = Find(name), to = Find(target);
		if (to == null) { Host.Print("no " + target); return false; }
		if (go == null || !Host.Press(go)) { Host.Print("miss " + name); Frame(); return false; }
		Vector3 from = go.transform.position, end = to.transform.position;
		end.z = 20;
		Frame();
		for (int i = 1; i <= 15; i++) { Host.Drag(Vector3.Lerp(from, end, i / 15f)); Frame(); }
		for (int n = (int)Math.Ceiling(hold / Host.FrameStep - 1e-3); n > 0; n--) { Host.Drag(end); Frame(); }
		Host.Release();
		Frame();
		return true;
	}

	public void Key(string key)
	{
		Host.SendKey((KeyCode)Enum.Parse(typeof(KeyCode), key, true));
		Frame();
	}

	public void Look()
	{
		foreach (GameObject go in Host.Objects)
		{
			if (!go.activeInHierarchy) continue;
			List<string> scripts = new List<string>();
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				if (mb.GetType().Assembly == GameCode) scripts.Add(mb.GetType().Name);
			if (scripts.Count > 0) Host.Print("  " + go.name + " (" + string.Join(", ", scripts) + ")" + (Host.Takes(go) ? " tap" : ""));
		}
	}

	public void Prefs()
	{
		foreach (var kv in PlayerPrefs.All()) Host.Print("  " + kv.Key + "=" + kv.Value);
	}

	// One command a line; '#' starts a comment. Returns false at quit.
	public bool Command(string line)
	{
		int hash = line.IndexOf('#');
		string[] w = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return !Quit;
		switch (w[0])
		{
			case "tap": Tap(w[1]); break;
			case "drag": Drag(w[1], w[2], w.Length > 3 ? Seconds(w[3]) : 0); break;
			case "wait": Wait(Seconds(w[1])); break;
			case "key": Key(w[1]); break;
			case "look": Look(); break;
			case "prefs": Prefs(); break;
			default: Host.Print("commands: tap NAME | drag NAME TARGET [SECONDS] | wait SECONDS | key Escape | look | prefs"); break;
		}
		return !Quit;
	}

	static float Seconds(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public void Run(TextReader input)
	{
		string line;
		while (!Quit && (line = input.ReadLine()) != null) Command(line);
	}
}
