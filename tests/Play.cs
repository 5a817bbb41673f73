// Test helper: a fresh run of the game through the host's scenes and commands, with the game's
// static state back to its start, its own save folder and a fixed seed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly List<string> output = new List<string>();
	protected readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected Play()
	{
		Environment.SetEnvironmentVariable("GAME_SAVE_PATH", save);
		Environment.SetEnvironmentVariable("GAME_SEED", "7");
		Engine.output = line => { lock (output) output.Add(line); };
		Restart();
	}

	static readonly Dictionary<FieldInfo, object> initial = Initial();

	/// <summary>The game's static fields as the program starts, before anything has run.</summary>
	static Dictionary<FieldInfo, object> Initial()
	{
		var values = new Dictionary<FieldInfo, object>();
		foreach (Type type in typeof(Player).Assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition) continue;
			RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly) values[field] = Copy(field.GetValue(null));
		}
		return values;
	}

	static object Copy(object value)
	{
		return value is UnityScript.Lang.Array ? new UnityScript.Lang.Array((UnityScript.Lang.Array)value) : value;
	}

	/// <summary>As if the program were started again: the game's statics as loaded, scene 0 built.</summary>
	protected void Restart()
	{
		foreach (var field in initial) field.Key.SetValue(null, Copy(field.Value));
		Shell.Start();
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands) Shell.Execute(command);
	}

	protected bool Printed(string line)
	{
		lock (output) return output.Contains(line);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static Vector3 At(string name) { return Find(name).transform.position; }

	protected static void Place(string name, float x, float z)
	{
		Transform t = Find(name).transform;
		t.position = new Vector3(x, t.position.y, z);
	}

	protected void Showroom(int bike = 1)
	{
		Run("click StartUI onPlayClick", "wait 0.5");
		for (int i = 1; i < bike; i++) Run("click SelectCarUI onNextClick", "wait 0.6");
	}

	/// <summary>Buys the bike with saved coins if it is locked, starts the race and waits out the countdown.</summary>
	protected void Race(int bike = 1)
	{
		if (bike > 1) PlayerPrefs.SetInt("coins", 10000);
		Showroom(bike);
		if (bike > 1) Run("click SelectCarUI onBuyClick");
		Run("click SelectCarUI onPlayClick", "wait 5");
	}

	/// <summary>Opponents asleep and far behind, out of the way until the next crash wakes them.</summary>
	protected static void ClearRoad()
	{
		foreach (GameObject enemy in EnemyManager.enemyArr)
		{
			enemy.GetComponent<Move>().isSleep = true;
			Place(enemy.name, 0, -1000 * enemy.GetComponent<EnemyAI>().ID - 1000);
		}
	}

	/// <summary>An opponent awake again, at this offset from the player.</summary>
	protected static void Bring(string name, float dx, float dz)
	{
		Find(name).GetComponent<Move>().isSleep = false;
		Place(name, At("Player").x + dx, At("Player").z + dz);
	}

	public void Dispose()
	{
		Engine.output = System.Console.WriteLine;
		if (Directory.Exists(save)) Directory.Delete(save, true);
	}
}
