using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new process would: every static of the game and the stand-ins at its
// first value, its own persistentDataPath and working folder, and the printed lines caught.
public abstract class HostTest {
	// The first value of every static of the game and the stand-ins, read before any test runs.
	static readonly (FieldInfo field, object value)[] firstValues = new[] { typeof(LevelManager), typeof(Player) }
		.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToArray();
	readonly StringWriter output = new StringWriter();
	protected readonly string folder = Directory.CreateTempSubdirectory().FullName;

	protected HostTest() {
		foreach (var (field, value) in firstValues) {
			(value as IList)?.Clear();
			field.SetValue(null, value);
		}
		Application.persistentDataPath = folder;
		Environment.CurrentDirectory = folder;
		UnityEngine.Random.InitState(1);
		Console.SetOut(output);
	}

	protected string[] Lines => output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
	protected static void Run(params string[] commands) => Array.ForEach(commands, Host.Command);
	protected static GameObject Find(string name) => Player.Find(name, true);
	protected static bool Shown(string name) => Find(name).activeInHierarchy;
}
