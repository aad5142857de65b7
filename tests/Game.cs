using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does (its Scene, the engine's frames, taps and keys), with
/// PlayerPrefs of the test's own. Each test class gets a new one for each test.
/// </summary>
public class Game : IDisposable
{
	const float FRAME_TIME = 1f / 60f;
	protected string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	/// <summary>
	/// Loads the scene with more PlayerPrefs lines; unless this is a first start, English was
	/// picked before.
	/// </summary>
	public void Start(bool firstStart = false, string morePrefs = "")
	{
		if(!firstStart && !File.Exists(prefs))
		{
			File.WriteAllText(prefs, "langPicked=0\n");
		}
		File.AppendAllText(prefs, morePrefs);
		HUDManager.Paused = false;
		Text.CurrLanguage = Language.En;
		AppStore.PaysForTests = false;
		PlayerPrefs.path = prefs;
		Scene.Load();
		Frames(1);
	}

	/// <summary>
	/// Play from the main menu on a later run (no intro): the level runs.
	/// </summary>
	public void Play(string morePrefs = "")
	{
		Start(false, morePrefs);
		PlayerPrefs.SetInt("gameRuns", 1);
		Click("Play");
		Wait(0.5f);
	}

	public void Frames(int count)
	{
		for(int i = 0; i < count && !Engine.Quitting; i++)
		{
			Engine.Frame(FRAME_TIME);
		}
	}

	public void Wait(float seconds)
	{
		Frames((int)Math.Round(seconds / FRAME_TIME));
	}

	public bool Shows(string what)
	{
		return Engine.Drawn.Any(d => d.Key == what);
	}

	public Rect Where(string what)
	{
		return Engine.Drawn.Last(d => d.Key == what).Value;
	}

	public int Count(string what)
	{
		return Engine.Drawn.Count(d => d.Key == what);
	}

	public void Click(string what)
	{
		Rect r = Where(what);
		Tap(r.x + r.width / 2f, r.y + r.height / 2f);
	}

	public void Tap(float x, float y)
	{
		Engine.Tap(x, y);
		Frames(1);
	}

	public void Escape()
	{
		Engine.Key(KeyCode.Escape);
		Frames(1);
	}

	public static AudioSource Music(string player)
	{
		return GameObject.Find(player).GetComponent<AudioSource>();
	}

	public static GameObject Spawn(string tag, Vector3 position)
	{
		GameObject thing = new GameObject(tag);
		thing.tag = tag;
		thing.transform.position = position;
		return thing;
	}

	public void Dispose()
	{
		Engine.Clear();
		File.Delete(prefs);
	}
}
