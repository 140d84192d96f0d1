using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game: the statics of the game and of the engine as at start,
/// cleared PlayerPrefs, and the start's scenes, driven by its commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	static Dictionary<FieldInfo, object> start;

	protected GameTest()
	{
		if (start == null)
		{
			start = new Dictionary<FieldInfo, object>();
			foreach (Type type in new[] { typeof(Controller), typeof(Host) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters))
			{
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
					start[f] = f.GetValue(null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in start)
		{
			if (field.Value is IEnumerable && !(field.Value is string) && !(field.Value is Array))
				field.Value.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(field.Value, null);
			field.Key.SetValue(null, field.Value);
		}
		PlayerPrefs.path = Path.GetTempFileName();
		Program.Setup();
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.path);
	}

	/// <summary>
	/// Types the commands into the start and gives back what it printed.
	/// </summary>
	protected static string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				Program.Run(command);
		}
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	protected static GameObject Find(string name) { return Host.Objects.First(o => o.name == name); }
	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	protected static float X(string name) { return Find(name).transform.position.x; }
}
