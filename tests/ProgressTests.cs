using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

#pragma warning disable SYSLIB0011

/// <summary>Saves, achievements, loading, the mirror selector, the item popup and the demo panel,
/// then SteamScript's thresholds.</summary>
public class ProgressTests
{
	/// <summary>
	/// Unlocked keeps this order, so expected arrays must list names in it.
	/// </summary>
	static readonly string[] Achievements = {
		"ACH_WORLD1_TRAVELER", "ACH_WORLD2_TRAVELER", "ACH_WORLD3_TRAVELER", "ACH_WORLD4_TRAVELER", "ACH_WORLD5_TRAVELER",
		"ACH_WORLD1_MASTER", "ACH_WORLD2_MASTER", "ACH_WORLD3_MASTER", "ACH_WORLD4_MASTER", "ACH_WORLD5_MASTER",
		"ACH_HAPPY_ENDING", "ACH_REAL_ENDING", "ACH_REINCARNATION", "ACH_ZOMBIE_KILLER", "ACH_ZOMBIE_HATER",
		"ACH_RABBIT_COLLECTOR", "ACH_HIDDEN_ROOMS" };

	static bool Achieved(string name)
	{
		bool achieved;
		Steamworks.SteamUserStats.GetAchievement(name, out achieved);
		return achieved;
	}

	static string[] Unlocked() { return Achievements.Where(Achieved).ToArray(); }

	/// <summary>Like Play.Level, but no frame has run yet.</summary>
	static void Fresh(int scene, int world)
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		File.Delete("mainResources.dat");
		Steamworks.SteamUserStats.ResetAllStats(true);
		Level.Start(scene, world);
	}

	/// <summary>The game started again on the prefs and save file left by the last run.</summary>
	static void Relaunch()
	{
		// Unlike Fresh, nothing is deleted first, so the score file and prefs survive into the new
		// start.
		Host.Reset();
		Level.Start(1, 1);
		Host.Frame();
	}

	/// <summary>A level with Steam's stats already received.</summary>
	static void LevelWithStats()
	{
		Play.Level();
		// 0.1 s lets the stats arrive before the test triggers anything.
		Play.Wait(0.1f);
	}

	// The daughter scene's summary, here past an hour.
	[Fact]
	public void DaughterScene_SummaryTotalsTheSavedProgress()
	{
		Play.Level(50, 4);
		// 3725 s is 1 h 2 min 5 s, so the summary shows 01:02:05.
		MenuTests.SaveProgress(3725);
		MusicSingleTone.me.StageNum = 50;
		Play.Teleport(Level.DaughterX, Level.LowerGroundY + 0.2f);
		Play.Wait(68f);
		Assert.Equal(MenuTests.Summary("01:02:05"), Play.Label("CongratInfo3").text);
		Assert.Equal(1f, Play.Alpha("CongratInfo3"), 2);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void MirrorSelect_SwitchTogglesAndIsRefusedMidSlide()
	{
		Play.Level(40, 4);
		Play.Press(KeyCode.LeftShift);
		Play.Wait(0.6f);
		Assert.Equal(1f, Play.Alpha("NotConcaveButton"), 2);
		Assert.Equal(0.2f, Play.Alpha("ConcaveButton"), 2);
		// One Switch shows the selector at -72 with NotConcave highlighted.
		Assert.Equal(-72f, Play.Find("MirrorSelect").transform.localPosition.y, 2);

		Play.Press(KeyCode.LeftShift);
		// The second press comes while the first is still sliding and is ignored, so the result is
		// a single toggle to concave at 40.
		Play.Press(KeyCode.LeftShift);
		Play.Wait(0.6f);
		Assert.True(FlippingControl.me.isItConcave);
		Assert.Equal(1f, Play.Alpha("ConcaveButton"), 2);
		Assert.Equal(40f, Play.Find("MirrorSelect").transform.localPosition.y, 2);
		Assert.Empty(Host.Exceptions);
	}

	// Before world 4, or with the choice off, Switch does nothing.
	[Theory]
	[InlineData(3, true)]
	[InlineData(4, false)]
	public void MirrorSelect_IgnoresSwitchBeforeWorld4OrWhenOff(int world, bool enabled)
	{
		Play.Level(1, world);
		MirrorSelect.me.IsChoiceEnabled = enabled;
		Play.Press(KeyCode.LeftShift);
		Play.Wait(0.6f);
		// World 3 with the choice on, and world 4 with it off, both leave the selector hidden.
		Assert.Equal(0f, Play.Alpha("NotConcaveButton"));
	}

	static Animator Icon(int i) { return Play.Find("VaccineSprite" + i).GetComponent<Animator>(); }

	[Fact]
	public void ItemPopup_ShowsTheIconsAndBadge_ThenResets()
	{
		Play.Level();
		Controller.me.OutsideCollected = true;
		Controller.me.RabbitNum = 1;
		// Three icons: the first green, the second black and the third pink.
		UIControllerForItem.me.VaccineUIFadeIn(3);
		Assert.True(Icon(1).GetBool("MoveGreen"));
		Assert.True(Icon(2).GetBool("MoveBlack"));
		Assert.True(Icon(3).GetBool("MovePink"));
		Play.Wait(1.2f);
		Assert.Equal(0.5f, Play.Alpha("VaccineX2"), 2);

		// A pickup while it plays only recolours its icon.
		UIControllerForItem.me.VaccineUIFadeIn(2);
		// A second call while the popup plays recolours icon 2 from black to green instead of
		// starting again.
		Assert.True(Icon(2).GetBool("MoveGreen"));
		Assert.False(Icon(2).GetBool("MoveBlack"));
		Play.Wait(1.5f);
		for (int i = 1; i <= 3; i++)
			Assert.Equal(-200f, Play.Find("VaccineSprite" + i).transform.localPosition.y);
		Assert.Equal(0f, Play.Alpha("VaccineX2"), 2);

		UIControllerForItem.me.VaccineUIFadeIn(1);
		Play.Wait(0.5f);
		// A later call starts the popup again.
		Assert.True(Play.Find("VaccineSprite1").transform.localPosition.y > -200f);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void LoadingScreen_ShowsATipDuringALoadOnly()
	{
		Play.Level();
		SpriteRenderer screen = Play.Find("LoadingScreen").GetComponent<SpriteRenderer>();
		SpriteRenderer ani = Play.Find("LoadingAni").GetComponent<SpriteRenderer>();
		Assert.False(screen.enabled);
		Play.Menu(KeyCode.Escape);
		Play.Press(KeyCode.DownArrow);
		// Down then Jump chooses Restart, which starts a load.
		Play.Press(KeyCode.Space);
		Play.Wait(2.1f);
		Assert.True(Application.isLoadingLevel);
		Assert.True(screen.enabled);
		// During the load one of four tip sprites is shown with the animation; both are hidden
		// once the load ends.
		Assert.Matches("^LS[1-4]$", screen.sprite.name);
		Assert.True(ani.enabled);
		Play.Wait(0.6f);
		Assert.False(screen.enabled);
		Assert.False(ani.enabled);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void Achievements_UnlockOnlyOnceStatsArrive()
	{
		Fresh(1, 1);
		SteamScript.me.WorldClearStatusChange(11);
		Host.Frame();
		// No frame has run, so the first frame after the call unlocks nothing and the second
		// unlocks ACH_WORLD1_TRAVELER.
		Assert.Empty(Unlocked());
		Host.Frame();
		Assert.Equal(new[] { "ACH_WORLD1_TRAVELER" }, Unlocked());
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ScoreFile_RoundTripsTheProgressPrefs()
	{
		Play.Level();
		PlayerPrefs.SetInt("Level7Cleared", 1);
		PlayerPrefs.SetInt("Level7RabbitCollected", 2);
		PlayerPrefs.SetInt("Level60TimeConsumed", 345);
		PlayerPrefs.SetInt("DeathNum", 12);
		PlayerPrefs.SetInt("ZombiesKilled", 4);
		SteamScript.me.SaveScores();
		// Prefs are deleted after saving, so what Relaunch finds can only come from the file.
		PlayerPrefs.DeleteAll();
		Relaunch();
		Assert.Equal(1, PlayerPrefs.GetInt("Level7Cleared"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level7RabbitCollected"));
		Assert.Equal(345, PlayerPrefs.GetInt("Level60TimeConsumed"));
		Assert.Equal(12, PlayerPrefs.GetInt("DeathNum"));
		Assert.Equal(4, PlayerPrefs.GetInt("ZombiesKilled"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ScoreFile_NamingAnotherTypeIsRefused()
	{
		Play.Level();
		PlayerPrefs.SetInt("DeathNum", 3);
		using (FileStream file = File.Create("mainResources.dat"))
			new BinaryFormatter().Serialize(file, new List<string> { "Level0Cleared" });
		Relaunch();
		Assert.IsType<SerializationException>(Assert.Single(Host.Exceptions));
		// Loading it raises one SerializationException and leaves the existing prefs as they were.
		Assert.Equal(3, PlayerPrefs.GetInt("DeathNum"));
	}

	[Fact]
	public void DemoPanel_ShowsBeyondWorld1_AndJumpGoesToWorld()
	{
		Fresh(14, 2);
		// The demo flag is set after Start but before any frame runs.
		MusicSingleTone.me.IsThisDEMO = true;
		Play.Wait(1f);
		Assert.Equal(1f, Play.Alpha("DEMOInfo"), 2);
		// Beyond world 1 the panel is shown and time stops until Jump.
		Assert.Equal(0f, Time.timeScale);
		Play.Press(KeyCode.Space);
		Play.Wait(2.2f);
		// Menu pressed while the world loads does not open the menu.
		Play.Press(KeyCode.Escape);
		Play.Wait(1.3f);
		Assert.Equal("World", Application.loadedLevelName);
		Assert.Equal(2, Controller.me.WorldNum);
		Assert.Equal(0f, Play.Alpha("DEMOInfo"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void DemoPanel_StaysHiddenInWorld1()
	{
		Fresh(3, 1);
		MusicSingleTone.me.IsThisDEMO = true;
		Play.Wait(1f);
		Assert.Equal(0f, Play.Alpha("DEMOInfo"));
		Assert.Equal(1f, Time.timeScale);
	}

	// Counted achievements: one short unlocks nothing, the threshold unlocks it. Each world's
	// rabbits are counted from its first to its last level (0-12, 13-25, 26-38, 39-51, 52-60).
	[Theory]
	[InlineData("ACH_WORLD1_MASTER", "Level12RabbitCollected", 17)]
	[InlineData("ACH_WORLD2_MASTER", "Level25RabbitCollected", 15)]
	[InlineData("ACH_WORLD3_MASTER", "Level26RabbitCollected", 21)]
	[InlineData("ACH_WORLD4_MASTER", "Level51RabbitCollected", 13)]
	[InlineData("ACH_WORLD5_MASTER", "Level60RabbitCollected", 8)]
	[InlineData("ACH_RABBIT_COLLECTOR", "Level0RabbitCollected", 74)]
	[InlineData("ACH_REINCARNATION", "DeathNum", 100)]
	[InlineData("ACH_ZOMBIE_KILLER", "ZombiesKilled", 100)]
	public void CountedAchievement_UnlocksAtItsThreshold(string achievement, string key, int threshold)
	{
		LevelWithStats();
		// One below the threshold must not unlock; the threshold must.
		foreach (int count in new[] { threshold - 1, threshold })
		{
			PlayerPrefs.SetInt(key, count);
			if (key == "DeathNum")
				SteamScript.me.DeathAccumulate();
			else if (key == "ZombiesKilled")
				SteamScript.me.ZombieKillAccumulate(5);
			else
				SteamScript.me.RabbitStatusChange(int.Parse(key.Substring(5, key.Length - 20)) / 13 + 1);
			Host.Frame();
			Assert.Equal(count == threshold, Achieved(achievement));
		}
		Assert.Empty(Host.Exceptions);
	}

	// Clearing a stage unlocks its achievement and nothing else; the hidden rooms need all three.
	[Theory]
	[InlineData(11, "", "ACH_WORLD1_TRAVELER")]
	[InlineData(24, "", "ACH_WORLD2_TRAVELER")]
	[InlineData(37, "", "ACH_WORLD3_TRAVELER")]
	[InlineData(50, "", "ACH_WORLD4_TRAVELER")]
	[InlineData(59, "", "ACH_WORLD5_TRAVELER")]
	[InlineData(51, "", "ACH_HAPPY_ENDING")]
	[InlineData(60, "", "ACH_REAL_ENDING")]
	[InlineData(38, "12 25", null)]
	[InlineData(25, "12 25 38", "ACH_HIDDEN_ROOMS")]
	[InlineData(10, "", null)]
	public void ClearedStage_UnlocksItsAchievementOnly(int stage, string cleared, string achievement)
	{
		LevelWithStats();
		// An empty string yields no levels.
		foreach (string level in cleared.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
			PlayerPrefs.SetInt("Level" + level + "Cleared", 1);
		SteamScript.me.WorldClearStatusChange(stage);
		Host.Frame();
		// With 12 and 25 marked, clearing 38 unlocks nothing; with all three marked, clearing 25
		// unlocks ACH_HIDDEN_ROOMS. Stage 10 unlocks nothing.
		Assert.Equal(achievement == null ? new string[0] : new[] { achievement }, Unlocked());
	}

	[Fact]
	public void ZombieHater_OnlyForAKillInLevel0()
	{
		LevelWithStats();
		SteamScript.me.ZombieKillAccumulate(1);
		Host.Frame();
		Assert.Empty(Unlocked());
		// Only the call with 0 unlocks ACH_ZOMBIE_HATER.
		SteamScript.me.ZombieKillAccumulate(0);
		Host.Frame();
		Assert.Equal(new[] { "ACH_ZOMBIE_HATER" }, Unlocked());
	}
}
