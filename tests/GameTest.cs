using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scene with a PlayerPrefs file of its own and drives it as the start does.</summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected void Start(string savedPrefs = null, int width = 800, int height = 480)
	{
		if (savedPrefs != null) File.WriteAllText(prefs, savedPrefs.Replace(' ', '\n'));
		Host.Start(prefs, width, height);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	/// <summary>From a first launch: closes the how-to, clicks play and jumps clear of the track until the run has begun.</summary>
	protected void Play()
	{
		Start();
		Run("tap howtoStandalone(Clone)", "click play", "key space down", "wait 4", "key space up");
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static bool Active(string name) { return GameObject.Find(name) != null; }
	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	protected static Transform Player { get { return Find("Player").transform; } }
	protected static float Music { get { return AudioController.GetCurrentMusic().GetComponent<AudioSource>().volume; } }

	/// <summary>A box named NAME at the player's jump height, DX ahead of it: met only while jumping.</summary>
	protected static GameObject Ahead(string name, float dx)
	{
		var g = new GameObject(name);
		g.AddComponent<BoxCollider>();
		g.transform.position = new Vector3(Player.position.x + dx, 0, -1);
		return g;
	}

	protected static GameObject Copy(string prefab, float dx)
	{
		var track = (MoveBackground)UnityEngine.Object.FindObjectsOfType(typeof(MoveBackground))[0];
		object original = typeof(MoveBackground).GetField(prefab).GetValue(track);
		return (GameObject)UnityEngine.Object.Instantiate((GameObject)original, new Vector3(Player.position.x + dx, 0, -1), new Quaternion(0, 0, 0, 1));
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}
}
