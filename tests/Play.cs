using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's level on a clean engine, prefs, save file and Steam state, and plays it
/// with keys, frames and simulated seconds, as a player of the example would.
/// </summary>
static class Play
{
	public static void Level(int scene = 1, int world = 1)
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		File.Delete("mainResources.dat");
		Steamworks.SteamUserStats.ResetAllStats(true);
		global::Level.Start(scene, world);
		Host.Frame();
	}

	/// <summary>Down for one frame, up for the next.</summary>
	public static void Press(KeyCode key)
	{
		Host.SetKey(key, true);
		Host.Frame();
		Host.SetKey(key, false);
		Host.Frame();
	}

	/// <summary>Presses the key, then waits for the menu's transition to end.</summary>
	public static void Menu(KeyCode key, float wait = 1.2f)
	{
		Press(key);
		Host.Run(wait);
	}

	public static void Hold(KeyCode key, float seconds)
	{
		Host.SetKey(key, true);
		Host.Run(seconds);
		Host.SetKey(key, false);
		Host.Frame();
	}

	public static void Wait(float seconds)
	{
		Host.Run(seconds);
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static UILabel Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>();
	}

	public static float Alpha(string name)
	{
		GameObject go = GameObject.Find(name);
		UILabel label = go.GetComponent<UILabel>();
		return label != null ? label.alpha : go.GetComponent<SpriteRenderer>().color.a;
	}

	/// <summary>Puts the player at x on the upper floor (or at x, y).</summary>
	public static void Teleport(float x, float y = 0f)
	{
		PlatformerController.me.transform.position = new Vector3(x, y, 0f);
		Host.Frame();
	}
}
