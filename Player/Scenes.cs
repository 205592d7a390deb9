// The Player's scenes: each is a static method marked [Scene("Name")] in Player/Scenes/, that
// builds the scene's objects, components and Inspector values in code and registers the prefabs
// and placeholder art that its scripts load by path.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[AttributeUsage (AttributeTargets.Method)]
public class SceneAttribute : Attribute
{
	public readonly string Name;
	public SceneAttribute (string name) { Name = name; }
}

public static class Scenes
{
	static Dictionary<string, MethodInfo> all;

	static Dictionary<string, MethodInfo> All {
		get {
			if (all == null)
				all = typeof (Scenes).Assembly.GetTypes ().SelectMany (t => t.GetMethods (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					.Where (m => m.IsDefined (typeof (SceneAttribute)))
					.ToDictionary (m => m.GetCustomAttribute<SceneAttribute> ().Name, StringComparer.OrdinalIgnoreCase);
			return all;
		}
	}

	public static IEnumerable<string> Names () { return All.Keys.OrderBy (n => n); }

	public static bool Build (string name)
	{
		MethodInfo m;
		if (!All.TryGetValue (name, out m)) return false;
		m.Invoke (null, null);
		return true;
	}
}
