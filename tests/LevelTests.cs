/*
 * Plays one scene through the Play and Host helpers and checks what its trigger zones, cutscenes,
 * hints and parallax leave behind: positions, alphas, label texts, the playing clip, PlayerPrefs
 * counters, the time scale and the clock. Each test starts with Play.Level, which resets the
 * engine, prefs, save file and Steam stats, so no test depends on another. WalkTo and RunUntil
 * step frames until a position or condition is reached instead of waiting a fixed time. Each test
 * ends by asserting that no exception was raised during play.
 */
using System;
using UnityEngine;
using Xunit;

// Trigger zones, cutscenes, tutorial hints, parallax, the pad marking and the rules under them,
// played on the example's level.
public class LevelTests
{
	/// <summary>
	/// A height 0.2 above the lower floor, used both to teleport onto that floor and as the height
	/// the pipe drop must end at.
	/// </summary>
	const float LowerY = Level.LowerGroundY + 0.2f;

	static Vector3 Pos { get { return PlatformerController.me.transform.position; } }

	/// <summary>
	/// Returns the clip name only while the music source is playing, so an empty string means
	/// silence rather than a missing clip.
	/// </summary>
	static string Music
	{
		get
		{
			AudioSource music = MusicSingleTone.me.GetComponent<AudioSource>();
			return music.isPlaying ? music.clip.name : "";
		}
	}

	static void WalkTo(float x)
	{
		Host.SetKey(KeyCode.RightArrow, true);
		// The 3000-frame cap stops a blocked player from hanging the test; reaching x is not
		// asserted here, so callers check the position themselves.
		for (int i = 0; i < 3000 && Pos.x < x; i++)
			Host.Frame();
		Host.SetKey(KeyCode.RightArrow, false);
		// One more frame after the release lets the key-up be seen before the caller's next step.
		Host.Frame();
	}

	// Frames until the condition holds (at most that many seconds); the seconds it took.
	static float RunUntil(Func<bool> done, float seconds)
	{
		float start = Time.realtimeSinceStartup;
		// The frame budget is seconds divided by the frame time; with a frame time of 0.02, 3
		// seconds gives 150 frames.
		for (int i = 0; i < seconds / Host.FrameTime && !done(); i++)
			Host.Frame();
		// Checked after the loop, so a condition still false at the end of the budget fails the
		// test.
		Assert.True(done());
		// The elapsed time lets callers bound when something happened, as the zombie spawn delay
		// does below.
		return Time.realtimeSinceStartup - start;
	}

	static float Size { get { return Camera.main.orthographicSize; } }

	[Fact]
	public void ZonesShowEffectColourViewTeleportSpawnAZombieAndRespawn()
	{
		Play.Level(11, 1);
		WalkTo(Level.EffectX);
		Play.Wait(0.6f);
		// The effect zone brings the Effect sprite to full alpha within 0.6 s.
		Assert.Equal(1f, Play.Alpha("Effect"));

		WalkTo(Level.BGColorX);
		Play.Wait(1.1f);
		Assert.Equal(0f, Play.Alpha("Effect"));
		Assert.Equal(new Color(0.96f, 0.76f, 0.42f), Camera.main.backgroundColor);

		WalkTo(Level.CameraWorkX);
		Play.Wait(2f);
		// Scene 11 zooms out to a size between 11.5 and 12 only while the player is inside the
		// camera zone.
		Assert.InRange(Size, 11.5f, 12f);

		WalkTo(Level.TutorialAgainX);
		Play.Wait(1f);
		// Reaching the second tutorial zone moves the player to TeleportX on the upper floor, and
		// the zoom returns to 5 to 5.5 once he is out of the camera zone.
		Assert.Equal(Level.TeleportX, Pos.x, 2);
		Assert.Equal(0f, Pos.y, 2);
		Assert.InRange(Size, 5f, 5.5f);

		// The zombie zone spawns one after a delay; it falls into the pit and dies there.
		Collider2D zombieZone = Play.Find("ZombieZone").GetComponent<Collider2D>();
		Host.SetKey(KeyCode.RightArrow, true);
		// A disabled collider on the zombie zone means its trigger has fired and is used up.
		RunUntil(() => !zombieZone.enabled, 3f);
		Host.SetKey(KeyCode.RightArrow, false);
		Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
		// No enemy exists when the trigger fires; one must appear between 0.1 and 0.95 s later.
		Assert.InRange(RunUntil(() => GameObject.FindGameObjectWithTag("Enemy") != null, 1f), 0.1f, 0.95f);
		Play.Wait(1.5f);
		Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
		// The zombie that fell into the pit is removed and counted once in ZombiesKilled.
		Assert.Equal(1, PlayerPrefs.GetInt("ZombiesKilled"));

		WalkTo(Level.PitLeft + 0.3f);
		Play.Wait(1.5f);
		// Falling into the pit puts the player back at the respawn point and counts one death.
		Assert.Equal(new Vector3(Level.RespawnPointX, 0f, 0f), Pos);
		Assert.Equal(1, PlayerPrefs.GetInt("DeathNum"));
		Assert.Empty(Host.Exceptions);
	}

	// The camera zone's view depends on the scene: a one-shot wide view in the first level of
	// worlds 3 to 5, nothing elsewhere (scene 11 zooms out only while inside, in the test above).
	[Theory]
	[InlineData(26, 24f)]
	[InlineData(39, 36f)]
	[InlineData(52, 48f)]
	[InlineData(1, 5f)]
	public void CameraZoneViewBySceneStaysAfterLeaving(int scene, float size)
	{
		Play.Level(scene, 1);
		Play.Teleport(Level.CameraWorkX);
		// Entering the zone and then standing 3 units past it shows that the wide view stays after
		// leaving.
		Play.Teleport(Level.CameraWorkX + 3f);
		Play.Wait(4f);
		// A precision of 0 compares rounded whole sizes, so 24 passes for any size that rounds to
		// 24.
		Assert.Equal(size, Size, 0);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void PipeDropsThePlayerAndThePadMarkingFollowsTheLid()
	{
		Play.Level(1, 1);
		SpriteRenderer pad = Play.Find("PadUnderLine").GetComponent<SpriteRenderer>();
		// S pressed away from the pipe must not hide the pad marking.
		Play.Press(KeyCode.S); // away from the pipe: nothing
		Assert.True(pad.enabled);
		Play.Teleport(Level.PipeX);
		Play.Wait(0.3f);
		Assert.Equal(0f, Pos.y, 2);
		Play.Press(KeyCode.S);
		Play.Wait(0.3f);
		// The marking is hidden while the player drops through the pipe and shown again once he is
		// on the lower floor.
		Assert.False(pad.enabled);
		Play.Wait(1f);
		Assert.True(pad.enabled);
		Assert.Equal(LowerY, Pos.y, 2);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ParallaxLayersMoveAgainstTheCamera()
	{
		Play.Level(1, 1);
		Play.Hold(KeyCode.RightArrow, 3f);
		Assert.True(Camera.main.transform.position.x > 2f);
		float near = Play.Find("ParaBack1").transform.position.x, far = Play.Find("ParaBack2").transform.position.x;
		// Walking right moves both layers left of zero, the near one further.
		Assert.True(near < far && far < -0.05f); // the near layer moves more
		Assert.Equal(2f, Play.Find("ParaBack1").transform.position.y);
		Play.Hold(KeyCode.LeftArrow, 6f);
		// Walking back moves the near layer right by more than 0.1.
		Assert.True(Play.Find("ParaBack1").transform.position.x > near + 0.1f);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void OldManChatRunsToTheEndAndGivesTheKeysBack()
	{
		Play.Level(1, 1);
		Play.Teleport(Level.ChatX, LowerY);
		Play.Wait(10f);
		Play.Hold(KeyCode.RightArrow, 1f); // held during the scene
		// Right held during the scene leaves him on ChatX, so the scene blocks movement.
		Assert.Equal(Level.ChatX, Pos.x, 2);
		Play.Wait(57.5f); // 62 s of scene, 3 of them slowed to 0.3
		Assert.Equal("clip13", Music);
		Assert.Equal("Line 1113", Play.Label("PlayerBlah").text);
		Assert.True(Play.Find("OldMan").GetComponent<Animator>().GetBool("Dead"));
		// After the scene the time scale is back to 1 and the clock has not counted the scene.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Clock.me.GetTimer());
		Play.Wait(1f);
		Play.Hold(KeyCode.RightArrow, 1.5f);
		Assert.True(Pos.x > Level.ChatX + 2f);
		// After 1 s standing and 1.5 s walking the clock reads 1 or 2, so it runs again.
		Assert.InRange(Clock.me.GetTimer(), 1, 2);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void MedicineSceneEndsWithTheBricksGoneAndTheMedicineFound()
	{
		Play.Level(37, 3);
		Play.Teleport(Level.Chat2X, LowerY);
		Play.Wait(68.2f);
		Assert.Null(Play.Find("Bricks"));
		// At the end of the scene the vaccine sprite is half visible at its local origin; 1.5 s
		// later it has faded out and moved up to 200.
		Assert.Equal(0.5f, Play.Alpha("VaccineSprite"), 2);
		Assert.Equal(Vector3.zero, Play.Find("VaccineSprite").transform.localPosition);
		Assert.Equal("Line 3712", Play.Label("TextUnder").text);
		Play.Wait(1.5f);
		Assert.Equal(0f, Play.Alpha("VaccineSprite"));
		Assert.Equal(200f, Play.Find("VaccineSprite").transform.localPosition.y, 2);
		Assert.Equal("clip13", Music);
		Play.Hold(KeyCode.RightArrow, 1.5f);
		Assert.True(Pos.x > Level.Chat2X + 2f);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void DaughterChatRunsToTheEndWalkingHimTowardsHer()
	{
		Play.Level(50, 4);
		Play.Teleport(Level.Chat2X, LowerY);
		Play.Wait(114f);
		// The scene holds a key itself and walks the player 1.1 to 1.3 units past Chat2X.
		Assert.True(Controller.me.keyHolded);
		Assert.InRange(Pos.x, Level.Chat2X + 1.1f, Level.Chat2X + 1.3f);
		Play.Wait(1.5f);
		Assert.Equal("......", Play.Label("OldManBlah").text);
		Assert.Equal("clip14", Music);
		// The stopper is removed, so the player can walk on past the chat.
		Assert.Null(Play.Find("Chat2Stopper"));
		Play.Hold(KeyCode.RightArrow, 1f);
		Assert.True(Pos.x > Level.Chat2X + 2f);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void SecondChatZoneOutsideItsScenesIsUsedUpWithoutAScene()
	{
		Play.Level(1, 1);
		Play.Teleport(Level.Chat2X, LowerY);
		Play.Wait(2f);
		// In scene 1 the second chat zone turns its collider off, keeps its stopper and leaves the
		// player free to walk left.
		Assert.False(Play.Find("Chat2Zone").GetComponent<Collider>().enabled);
		Assert.NotNull(Play.Find("Chat2Stopper"));
		Play.Hold(KeyCode.LeftArrow, 1f);
		Assert.True(Pos.x < Level.Chat2X - 1f);
		Assert.Empty(Host.Exceptions);
	}

	// Both endings of the daughter's room: the summary with its closing line, the level marked
	// cleared, then Jump leads to the world map of the world the ending sets.
	[Theory]
	[InlineData(50, 4, "Line 7008", "Level51Cleared", 0f, "clip6", 4)]
	[InlineData(59, 5, "Line 8011", "Level60Cleared", 1f, "clip0", 1)]
	public void DaughterRoomEndingShowsSummaryAndLoadsTheWorld(int stage, int world, string closing, string cleared, float playerAlpha, string music, int worldAfter)
	{
		Play.Level(stage, world);
		// The stage number is put on MusicSingleTone as well as passed to Play.Level.
		MusicSingleTone.me.StageNum = stage;
		Play.Teleport(Level.DaughterX, LowerY);
		// Waits up to 200 s for the third summary label to be fully shown.
		RunUntil(() => Play.Alpha("CongratInfo3") == 1f, 200f);
		Assert.Equal(closing, Play.Label("CongratInfo2").text);
		Assert.Equal(1, PlayerPrefs.GetInt(cleared));
		// The player is hidden in one ending and shown in the other.
		Assert.Equal(playerAlpha, Play.Alpha("Player"));
		Assert.Equal(music, Music);
		Play.Press(KeyCode.Space);
		Play.Wait(4f);
		Assert.Equal("World", Application.loadedLevelName);
		// The world map names the world set by the ending: 4 after stage 50, 1 after stage 59.
		Assert.Equal("World " + worldAfter, Play.Label("TextUnder").text);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void HappyEndingWalksTurnsWalksBackJumpsThenEnding1LoadsEnding2()
	{
		Play.Level(51, 4);
		Play.Wait(8.5f);
		// The scene walks the player on its own: 8.5 to 9.5 after 8.5 s, then 85.248 facing left
		// after 31 s more.
		Assert.InRange(Pos.x, 8.5f, 9.5f);
		Play.Wait(31f);
		Assert.Equal(85.248f, Pos.x, 3);
		Assert.True(PlatformerController.me.transform.localScale.x < 0);
		float x = 0f, top = -10f;
		RunUntil(() =>
		{
			if (Application.loadedLevelName == "Ending_1")
				return true;
			x = Pos.x;
			// Only heights after 79.5 s of game time count, so the jump is judged apart from
			// earlier movement; top starts at -10 so any sample raises it.
			top = Time.time > 79.5f ? Mathf.Max(top, Pos.y) : top;
			return false;
		}, 45f);
		// Before Ending_1 loads he has walked back more than 0.5 and jumped more than 0.5 above
		// the lower floor.
		Assert.True(x < 85.248f - 0.5f);
		Assert.True(top > LowerY + 0.5f);

		Play.Wait(51f);
		Assert.Equal("Line 6013", Play.Label("Text2").text);
		Assert.Equal(0.2f, Play.Alpha("DaughterImage"), 2);
		// Ending_1 shows its last line with the daughter's image at 0.2, then loads Ending_2
		// within 3 s.
		RunUntil(() => Application.loadedLevelName == "Ending_2", 3f);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void HintFadesFromItsAlphaPadImagesAfterPlugAndDeleteSwitchesTriggerOff()
	{
		Play.Level(1, 1);
		TutorialNotFollowingHim hints = TutorialNotFollowingHim.me;
		hints.FadeInCrawl();
		Play.Wait(0.4f);
		float mid = Play.Alpha("CrawlTutorial");
		Assert.InRange(mid, 0.3f, 0.7f);
		hints.FadeOutCrawl();
		Host.Frame();
		// Fading out starts from the current alpha: one frame later it is just below the midway
		// value, not 1.
		Assert.InRange(Play.Alpha("CrawlTutorial"), mid - 0.05f, mid);
		Play.Wait(0.9f);
		Assert.Equal(0f, Play.Alpha("CrawlTutorial"));

		TutorialFollowPlayer.me.FadeInK();
		hints.FadeInUp();
		Play.Wait(0.9f);
		Assert.Equal(1f, Play.Alpha("KTutorial"));
		Assert.Equal("KTutorial", Play.Find("KTutorial").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("UpTutorial", Play.Find("UpTutorial").GetComponent<SpriteRenderer>().sprite.name);
		Host.PlugPad(true);
		Host.Frame();
		TutorialFollowPlayer.me.FadeInK();
		hints.FadeInUp();
		// With a pad plugged, showing the hints again swaps to the Pad sprites at once, without
		// waiting for a fade.
		Assert.Equal("KTutorialPad", Play.Find("KTutorial").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("UpTutorialPad", Play.Find("UpTutorial").GetComponent<SpriteRenderer>().sprite.name);

		hints.FadeInSecondAlt();
		Play.Wait(0.9f);
		hints.DeleteSecondAlt();
		Play.Wait(0.9f);
		Assert.Equal(0f, Play.Alpha("SecondAlt"));
		// Deleting the hint also turns its trigger collider off.
		Assert.False(Play.Find("ColliderSecondAlt").GetComponent<Collider>().enabled);
		Assert.Empty(Host.Exceptions);
	}

	// Every hint that removes itself: faded out and its trigger off; the Alt prompt is a latch.
	[Theory]
	[InlineData("TutorialNotFollowingHim", "ClimbAlt", "ClimbAlt", "ColliderClimbAlt", 1f)]
	[InlineData("TutorialNotFollowingHim", "ThirdCure", "ThirdCure", "ColliderThirdCure", 1f)]
	[InlineData("TutorialNotFollowingHim", "AltHole", "AltHole", "ColliderAltHole", 0.5f)]
	[InlineData("TutorialFollowPlayer", "Alt", "AltTutorial", "Collider6", 1f)]
	public void RemovedHintFadesOutAndItsTriggerGoesOff(string board, string hint, string sprite, string trigger, float shown)
	{
		Play.Level(1, 1);
		GameObject hints = Play.Find(board);
		// The method name is built from the hint, so FadeInClimbAlt for the first case.
		hints.SendMessage("FadeIn" + hint);
		Play.Wait(0.9f);
		// AltHole is shown at half alpha; the others at full.
		Assert.Equal(shown, Play.Alpha(sprite));
		// The player-following board removes its hint with FadeOut; the other board uses Delete.
		hints.SendMessage(board == "TutorialFollowPlayer" ? "FadeOut" + hint : "Delete" + hint);
		Play.Wait(0.9f);
		Assert.Equal(0f, Play.Alpha(sprite));
		Assert.False(Play.Find(trigger).GetComponent<Collider>().enabled);
		Assert.Empty(Host.Exceptions);
	}
}
