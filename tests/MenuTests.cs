/*
 * Drives the pause menu by key presses and checks each screen's highlight alphas, label texts, the
 * time scale and clock, what it writes to PlayerPrefs and which scene it loads. Open, Down, Choose
 * and Options navigate by row counts, so a change in row order changes what these tests select.
 * Choose waits for the menu's transition, and callers pass longer waits where a scene load
 * follows. The last tests check the cursor's ends, wrapping value selectors and backing out with
 * Flip.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The pause menu and its screens, then MenuCall's own rules.</summary>
public class MenuTests
{
	/// <summary>
	/// Escape, then Play.Menu's default 1.2 s for the transition.
	/// </summary>
	static void Open() { Play.Menu(KeyCode.Escape); }

	/// <summary>Enter on the highlighted row (the menu acts when Jump is released).</summary>
	static void Choose(float wait = 1.2f) { Play.Menu(KeyCode.Space, wait); }

	/// <summary>
	/// Each press takes two frames; the 0.3 s run afterwards lets the highlight settle.
	/// </summary>
	static void Down(int rows)
	{
		for (int i = 0; i < rows; i++)
			Play.Press(KeyCode.DownArrow);
		Host.Run(0.3f);
	}

	/// <summary>Open, then Options (row 4 of a level's top menu); rows then run Sound, Graphics, How to play, Language, Erase.</summary>
	static void Options(int row = 1)
	{
		Open();
		Down(3);
		Choose();
		// Down(row - 1), so row 1 (Sound) needs no move.
		Down(row - 1);
	}

	static string Text(string name) { return Play.Label(name).text; }

	[Fact]
	public void PauseMenu_OpensMovesTheCursorAndResumes()
	{
		Play.Level();
		Play.Wait(1f);
		// The clock value before pausing, to show it does not advance while the menu is open.
		int before = Clock.me.GetTimer();
		Open();
		Assert.Equal(0f, Time.timeScale);
		// The highlighted row is at alpha 1 and the others at 0.25; one Down swaps Resume and
		// Restart.
		Assert.Equal(1f, Play.Alpha("ResumeButton"), 2);
		Assert.Equal(0.25f, Play.Alpha("RESTARTButton"), 2);
		Down(1);
		Assert.Equal(0.25f, Play.Alpha("ResumeButton"), 2);
		Assert.Equal(1f, Play.Alpha("RESTARTButton"), 2);
		Play.Wait(2f);
		// Two seconds with the menu open leave the timer unchanged.
		Assert.Equal(before, Clock.me.GetTimer());

		Play.Press(KeyCode.UpArrow);
		Choose();
		Assert.Equal(0f, Play.Alpha("ResumeButton"), 2);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Controller.me.paused);
		// Resuming clears keyHolded, so a key held into the menu does not carry on moving the
		// player.
		Assert.False(Controller.me.keyHolded);
		Play.Wait(2f);
		Assert.True(Clock.me.GetTimer() >= before + 2);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void Restart_AddsTheLevelTimeAndReloadsIt()
	{
		Play.Level(5, 1);
		PlayerPrefs.SetInt("Level5TimeConsumed", 100);
		Play.Wait(3f);
		Open();
		Down(1);
		Choose(3f);
		// The 3 s played are added to the 100 already saved, giving 103, and the reloaded level
		// starts its timer at 0.
		Assert.Equal(103, PlayerPrefs.GetInt("Level5TimeConsumed"));
		Assert.Equal("Level5", Application.loadedLevelName);
		Assert.Equal(0, Clock.me.GetTimer());
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.Exceptions);
	}

	// The hidden rooms (12, 25, 38) hand on the level before them.
	[Theory]
	[InlineData(5, 2, 5)]
	[InlineData(25, 2, 24)]
	public void Exit_FromALevel_LoadsItsWorldWithTheStageHandedOn(int scene, int world, int stage)
	{
		Play.Level(scene, world);
		Play.Wait(2f);
		Open();
		Down(2);
		// Row 3 is Exit; the longer wait covers the music stopping and the world loading.
		Choose(2.2f);
		// Menu pressed while the music stops and the world loads does not open the menu again.
		Play.Press(KeyCode.Escape);
		Play.Wait(2f);
		Assert.Equal("World" + world, Application.loadedLevelName);
		// For scene 25 in world 2 this loads World2 with StageNum 24, the level before the hidden
		// room.
		Assert.Equal(stage, MusicSingleTone.me.StageNum);
		// The 2 s played are saved as the level's time, and the world as LastWorld.
		Assert.Equal(2, PlayerPrefs.GetInt("Level" + scene + "TimeConsumed"));
		Assert.Equal(world, PlayerPrefs.GetInt("LastWorld"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void Exit_FromTheWorldMap_LoadsWorldSelect()
	{
		Play.Level(100, 3);
		Open();
		// On the world map, scene 100, the Exit row is relabelled World select.
		Assert.Equal("World select", Text("ExitButton"));
		Down(2);
		Choose(3f);
		Assert.Equal("World", Application.loadedLevelName);
		Assert.Equal(3, Controller.me.WorldNum);
		Assert.Equal(3, PlayerPrefs.GetInt("LastWorld"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void SoundScreen_StepsWrapsAndSavesTheLevels()
	{
		Play.Level();
		Options();
		Choose();
		AudioSource music = MusicSingleTone.me.GetComponent<AudioSource>();
		Assert.Equal("Music [ceff55]Max", Text("MusicButton"));
		// The music starts at Max, volume 1.
		Assert.Equal(1f, music.volume, 3);

		Play.Press(KeyCode.RightArrow);
		// Right from Max wraps to Off, saved as 0 with volume 0.
		Assert.Equal("Music [ceff55]Off", Text("MusicButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsMusicOn"));
		Assert.Equal(0f, music.volume, 3);

		Play.Press(KeyCode.LeftArrow);
		Play.Press(KeyCode.LeftArrow);
		Assert.Equal("Music [ceff55]4", Text("MusicButton"));
		Assert.Equal(4, PlayerPrefs.GetInt("IsMusicOn"));
		// Left from Off wraps to Max, and Left again gives 4; the volume is the level over 5, so 4
		// gives 0.8.
		Assert.Equal(0.8f, music.volume, 3);

		Down(1);
		Play.Press(KeyCode.LeftArrow);
		Assert.Equal("SFX [ceff55]4", Text("SFXButton"));
		Assert.Equal(4, PlayerPrefs.GetInt("IsSFXOn"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void GraphicsScreen_AppliesSavesAndShowsAWindowedMode()
	{
		Play.Level();
		Options(2);
		Choose();
		Assert.Equal("<  Full screen  >", Text("GraphicsText"));
		Play.Press(KeyCode.RightArrow);
		// Right from Full screen gives the windowed 640 by 360 mode, saved as mode 2.
		Assert.Equal("<  Windowed  640 X 360  >", Text("GraphicsText"));
		Down(1);
		// The row below the selector applies it; applying reloads Level1.
		Choose(3.5f);
		Assert.Equal(640, Screen.width);
		Assert.Equal(360, Screen.height);
		Assert.False(Screen.fullScreen);
		Assert.Equal(2, PlayerPrefs.GetInt("ResolutionMode"));
		Assert.Equal("Level1", Application.loadedLevelName);

		Options(2);
		Choose();
		// Reopening the screen shows the saved mode, not Full screen.
		Assert.Equal("<  Windowed  640 X 360  >", Text("GraphicsText"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void LanguageScreen_AppliesKorean_AndHowToPlayFollows()
	{
		Play.Level();
		Options(4);
		Choose();
		Assert.Equal("<  English  >", Text("GraphicsText"));
		Play.Press(KeyCode.RightArrow);
		// The language selector shows the Korean option after one Right.
		Assert.Equal("<  한국어  >", Text("GraphicsText"));
		Down(1);
		Choose(3.5f);
		Assert.Equal("Korean", PlayerPrefs.GetString("RETSNOMLanguage"));
		Assert.Equal("Level1", Application.loadedLevelName);
		// After the reload the Resume and Options labels are in Korean.
		Assert.Equal("계속하기", Text("ResumeButton"));
		Assert.Equal("설정", Text("OptionsButton"));

		// Applying the language screen unchanged keeps Korean.
		Options(4);
		Choose();
		Assert.Equal("<  한국어  >", Text("GraphicsText"));
		Down(1);
		Choose(3.5f);
		Assert.Equal("Korean", PlayerPrefs.GetString("RETSNOMLanguage"));

		Options(3);
		Choose();
		// How to play then shows the Korean sprite and hides the English one.
		Assert.Equal(1f, Play.Alpha("HowToPlaySprite_Kor"), 2);
		Assert.Equal(0f, Play.Alpha("HowToPlaySprite"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void EraseProgress_WipesPrefsResetsAchievementsAndLoadsWorld()
	{
		Play.Level();
		PlayerPrefs.SetInt("Level3Cleared", 1);
		PlayerPrefs.SetInt("DeathNum", 5);
		PlayerPrefs.SetInt("IsMusicOn", 2);
		// Earned in an earlier session.
		Steamworks.SteamUserStats.SetAchievement("ACH_HAPPY_ENDING");
		Options(5);
		Choose();
		Assert.Equal("Erase all progress? This cannot be undone.", Text("CautionButton"));
		Down(1);
		// The row below the prompt confirms; the long wait covers the World load.
		Choose(4f);
		Assert.Equal("World", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("Level3Cleared"));
		Assert.False(PlayerPrefs.HasKey("DeathNum"));
		// Erasing deletes progress keys but sets both audio levels back to 5, which is Max, and
		// FirstRun to 1.
		Assert.Equal(5, PlayerPrefs.GetInt("IsMusicOn"));
		Assert.Equal(5, PlayerPrefs.GetInt("IsSFXOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstRun"));
		bool achieved;
		Steamworks.SteamUserStats.GetAchievement("ACH_HAPPY_ENDING", out achieved);
		// The Steam achievement set before erasing is cleared too.
		Assert.False(achieved);
		Assert.Empty(Host.Exceptions);
	}

	/// <summary>4 rabbits, 2 cleared levels, 7 deaths, 2 zombies and the given seconds, over levels 0 to 60.</summary>
	internal static void SaveProgress(int seconds)
	{
		// Levels 0 and 60 are used to show both ends of the range are counted: rabbits 3 + 1 = 4
		// and time (seconds - 5) + 5 = seconds.
		PlayerPrefs.SetInt("Level0RabbitCollected", 3);
		PlayerPrefs.SetInt("Level60RabbitCollected", 1);
		PlayerPrefs.SetInt("Level1TimeConsumed", seconds - 5);
		PlayerPrefs.SetInt("Level60TimeConsumed", 5);
		PlayerPrefs.SetInt("Level1Cleared", 1);
		PlayerPrefs.SetInt("Level51Cleared", 1);
		PlayerPrefs.SetInt("DeathNum", 7);
		PlayerPrefs.SetInt("ZombiesKilled", 2);
	}

	internal static string Summary(string time)
	{
		// The expected stats text with its colour tags; only the time varies.
		return "[FF7777]Rabbits[-]  :  [ceff55]4[-] collected\n\n\n[FF7777]Time[-]  :  [ceff55]" + time +
			"[-] to clear [ceff55]2[-] levels\n\n\n[FF7777]Deaths[-]  :  [ceff55]7\n\n\n[FF7777]Zombies killed[-]  :  [ceff55]2";
	}

	// The hh:mm:ss form is in ProgressTests' daughter summary.
	[Fact]
	public void StatsScreen_TotalsTheSavedProgress_AndCreditsCycle()
	{
		Play.Level(101, 1);
		// 125 s is 2 min 5 s, shown as 02:05.
		SaveProgress(125);
		Open();
		Down(1);
		// In scene 101 the second row opens Stats.
		Choose();
		Assert.Equal(Summary("02:05"), Text("StatsText"));
		Assert.Equal(1f, Play.Alpha("StatsText"), 2);

		// Escape closes Stats and returns to the top menu.
		Play.Menu(KeyCode.Escape);
		Assert.Equal(0f, Play.Alpha("StatsText"), 2);
		Down(3);
		Choose();
		Assert.Equal(1f, Play.Alpha("Credit1Button"), 2);
		// Each Choose steps the credits: page 1, page 2, pages 3 and 4 together, then back to page
		// 1.
		Choose();
		Assert.Equal(0f, Play.Alpha("Credit1Button"), 2);
		Assert.Equal(1f, Play.Alpha("Credit2Button"), 2);
		Choose();
		Assert.Equal(1f, Play.Alpha("Credit3Button"), 2);
		Assert.Equal(1f, Play.Alpha("Credit4Button"), 2);
		Choose();
		Assert.Equal(0f, Play.Alpha("Credit4Button"), 2);
		Assert.Equal(1f, Play.Alpha("Credit1Button"), 2);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void Quit_ConfirmSavesTheScoreFileAndQuits()
	{
		Play.Level();
		Open();
		// Row 5 opens the quit prompt; the row below it confirms.
		Down(4);
		Choose();
		Assert.Equal("Quit the game?", Text("CautionButton"));
		Assert.Equal("Quit", Text("ClearButton"));
		Down(1);
		Choose(2.5f);
		// Confirming writes the score file before the quit is requested.
		Assert.True(File.Exists("mainResources.dat"));
		Assert.True(Host.QuitRequested);
		Assert.Empty(Host.Exceptions);
	}

	// The top menu's cursor stops at Resume and at Quit (confirming then opens the quit prompt).
	[Fact]
	public void TopMenuCursor_StopsAtBothEnds()
	{
		Play.Level();
		Open();
		Play.Press(KeyCode.UpArrow);
		Host.Run(0.3f);
		Assert.Equal(1f, Play.Alpha("ResumeButton"), 2);
		// Six Downs from Resume end on Quit, five rows below, so the extra press is ignored.
		Down(6);
		Assert.Equal(1f, Play.Alpha("RealQuitButton"), 2);
		Assert.Equal(0.25f, Play.Alpha("OptionsButton"), 2);
		Choose();
		Assert.Equal("Quit the game?", Text("CautionButton"));
	}

	// Graphics mode wraps 1..6 both ways; the language pair wraps too.
	[Theory]
	[InlineData(2, "<  Windowed  2560 X 1440  >", "<  Full screen  >")]
	[InlineData(4, "<  한국어  >", "<  English  >")]
	public void ValueSelector_WrapsBothWays(int row, string afterLeft, string afterRight)
	{
		Play.Level();
		Options(row);
		Choose();
		// Left from the first value wraps to the last; Right then wraps back to the first.
		Play.Press(KeyCode.LeftArrow);
		Assert.Equal(afterLeft, Text("GraphicsText"));
		Play.Press(KeyCode.RightArrow);
		Assert.Equal(afterRight, Text("GraphicsText"));
	}

	// Releasing Flip backs out one screen while the menu is open, and never opens it.
	[Fact]
	public void FlipRelease_BacksOutOfAnOpenMenuOnly()
	{
		Play.Level();
		// Flip released with the menu closed leaves it closed and the game running.
		Play.Menu(KeyCode.LeftAlt);
		Assert.Equal(0f, Play.Alpha("ResumeButton"));
		Assert.Equal(1f, Time.timeScale);

		Options();
		// From Options, one release returns to the top menu; a second closes it and resumes.
		Play.Menu(KeyCode.LeftAlt);
		Assert.Equal(0f, Play.Alpha("SoundButton"), 2);
		Assert.Equal(1f, Play.Alpha("ResumeButton"), 2);
		Play.Menu(KeyCode.LeftAlt);
		Assert.Equal(0f, Play.Alpha("ResumeButton"), 2);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.Exceptions);
	}
}
