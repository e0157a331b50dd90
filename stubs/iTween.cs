// Stand-in for the iTween tweening library and the iTween Visual Editor's iTweenPath component.
// MoveTo/ScaleTo move an object over `time` simulated seconds (every ease type runs linear; a path visits its points in turn).
// A new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeOutCirc, easeInSine, easeOutSine, easeInExpo, easeOutBack, easeInOutElastic }

	bool scale;
	Vector3[] points;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		// An odd trailing argument is silently dropped in this stub, unlike iTween's Hash, which
		// logs an error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3[] path = args["path"] as Vector3[];
		if (path == null && args.ContainsKey("position")) path = new[] { (Vector3)args["position"] };
		if (path != null) Start(target, false, path, args);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Start(target, true, new[] { (Vector3)args["scale"] }, args);
	}

	static void Start(GameObject target, bool scale, Vector3[] path, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.scale == scale) Destroy(old, 0);
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		Vector3 from = scale ? target.transform.localScale : target.transform.position;
		tween.points = new Vector3[path.Length + 1];
		tween.points[0] = from;
		path.CopyTo(tween.points, 1);
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
	}

	void Update()
	{
		if (destroyed) return;
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		float along = t * (points.Length - 1);
		int leg = Math.Min((int)along, points.Length - 2);
		Vector3 at = Vector3.Lerp(points[leg], points[leg + 1], along - leg);
		if (scale) transform.localScale = at;
		else transform.position = at;
		if (t >= 1) Destroy(this);
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (GameObject go in Host.Objects)
			foreach (iTweenPath p in go.GetComponents<iTweenPath>())
				if (p.pathName == requestedName) return p.nodes;
		return null;
	}
}
