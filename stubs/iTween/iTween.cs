// Stand-in for iTween: ValueTo only, as the enemies' deaths call it. Drives "from" to "to" over "time" (seconds, scaled time,
// iTween's default easeOutExpo), sending "onupdate" with each value and then "oncomplete" by name to the target's components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class iTween
{
	class Run
	{
		public GameObject target;
		public float from, to, time, elapsed;
		public string onUpdate, onComplete;
		public bool done;
	}

	static readonly List<Run> runs = new List<Run>();

	static iTween()
	{
		Engine.LateStep += Step;
		Engine.Resetting += runs.Clear;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		runs.Add(new Run
		{
			target = target,
			from = Convert.ToSingle(args["from"]),
			to = Convert.ToSingle(args["to"]),
			time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f,
			onUpdate = args["onupdate"] as string,
			onComplete = args["oncomplete"] as string
		});
	}

	// A run pauses while its object is inactive and ends with it when destroyed; a throwing method is logged and ends it.
	static void Step(float scaledDt, float unscaledDt)
	{
		int n = runs.Count;
		for (int i = 0; i < n && i < runs.Count; i++)
		{
			Run r = runs[i];
			if (r.target == null)
			{
				r.done = true;
				continue;
			}
			if (!r.target.activeInHierarchy)
				continue;
			try
			{
				r.elapsed += scaledDt;
				float p = r.time > 0f ? Math.Min(r.elapsed / r.time, 1f) : 1f;
				Send(r.target, r.onUpdate, p >= 1f ? r.to : r.from + (r.to - r.from) * (1f - (float)Math.Pow(2, -10 * p)));
				if (p >= 1f)
				{
					r.done = true;
					Send(r.target, r.onComplete, null);
				}
			}
			catch (Exception e)
			{
				r.done = true;
				Debug.LogError(e);
			}
		}
		runs.RemoveAll(r => r.done);
	}

	// Like SendMessage: every component with an instance method of that name (public or not) gets the call.
	static void Send(GameObject target, string method, object value)
	{
		if (string.IsNullOrEmpty(method))
			return;
		foreach (Component c in target.GetComponents<Component>())
		{
			for (Type t = (object)c == null ? null : c.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == method);
				if (m != null)
				{
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
					break;
				}
			}
		}
	}
}
