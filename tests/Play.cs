using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes with the example's own input lines, in an empty world each time.
/// </summary>
static class Play
{
	static StringWriter output;

	/// <summary>
	/// Offline, so no run leaves the machine; the scene runs its first frame.
	/// </summary>
	public static void Scene(string name, Action before = null)
	{
		Host.Reset();
		Host.Online = false;
		Scenes.Register();
		before?.Invoke();
		output = new StringWriter();
		Console.SetOut(output);
		Host.LoadScene(name);
		Host.Step();
	}

	public static void Lines(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	public static string Printed()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static bool Active(GameObject go) { return go.activeInHierarchy; }
	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	public static GameManage Gm { get { return GameManage.gm; } }

	/// <summary>
	/// gameStart, then the chain up to the first opponent put at enemyposition (34 s in), which Q
	/// locks on as the nearest.
	/// </summary>
	public static EnemyAI MatchWithFirstOpponent()
	{
		Scene("Menu");
		Lines("click GameManage gameStart", "wait 34.1", "key Q");
		return Gm.Enemys[0].GetComponent<EnemyAI>();
	}

	/// <summary>
	/// Steps frames until the condition holds, at most the given seconds; true if it held.
	/// </summary>
	public static bool Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds / Host.FrameTime; i++) {
			if (condition())
				return true;
			Host.Step();
		}
		return condition();
	}
}
