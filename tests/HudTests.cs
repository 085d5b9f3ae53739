using UnityEngine;
using Xunit;

// Music, messages, the text box and the rules under them: the music index by scene range and
// the message rows shifting up.
public class HudTests
{
	static AudioSource Music { get { return MusicSingleTone.me.GetComponent<AudioSource>(); } }

	static string Playing { get { return Music.isPlaying ? Music.clip.name : ""; } }

	static float Row(string name) { return Play.Find(name).transform.localPosition.y; }

	[Fact]
	public void LevelMusicPlaysItsTrackThenTheNextAndStopBGMFadesOut()
	{
		Play.Level(12, 1);
		Assert.Equal("clip3", Playing);
		Assert.Equal(1f, Music.volume, 3);
		Play.Wait(120.2f);
		Assert.Equal("clip4", Playing);

		MusicSingleTone.me.StartCoroutine("StopBGM");
		Play.Wait(1.5f);
		Assert.Equal("clip4", Playing);
		Assert.InRange(Music.volume, 0.4f, 0.6f);
		Play.Wait(1.6f);
		Assert.Equal("", Playing);
		Play.Wait(120f);
		Assert.Equal("", Playing);

		Play.Level(13, 2);
		Assert.Equal("", Playing);
		Assert.Empty(Host.Exceptions);
	}

	// A level loaded while the music fades out (a restart in a conversation) plays at full volume.
	[Fact]
	public void ALevelLoadedDuringAFadeOutPlaysAtFullVolume()
	{
		Play.Level(1, 1);
		MusicSingleTone.me.StartCoroutine("StopBGMSurely", 4f);
		Play.Wait(1f);
		Application.LoadLevelAsync(Application.loadedLevel);
		Play.Wait(4f);
		Assert.Equal("clip4", Playing);
		Assert.Equal(1f, Music.volume, 3);
		Assert.Empty(Host.Exceptions);
	}

	// Three worlds of levels cycle through three tracks each; the first level of each world and
	// scene 0 are silent; the world map and the endings repeat their own track.
	[Theory]
	[InlineData(1, 1, "clip3 clip4 clip5 clip3")]
	[InlineData(25, 2, "clip6 clip7 clip8 clip6")]
	[InlineData(38, 3, "clip9 clip10 clip11 clip9")]
	[InlineData(40, 4, "clip6 clip7")]
	[InlineData(59, 5, "clip3 clip4")]
	[InlineData(100, 2, "clip1 clip1")]
	[InlineData(512, 5, "clip12 clip12")]
	[InlineData(0, 1, "")]
	[InlineData(26, 3, "")]
	[InlineData(39, 4, "")]
	[InlineData(52, 5, "")]
	public void MusicTrackFollowsTheSceneRange(int scene, int world, string tracks)
	{
		Play.Level(scene, world);
		foreach (string clip in tracks.Split(' '))
		{
			Assert.Equal(clip, Playing);
			Play.Wait(120.1f);
		}
		Assert.Empty(Host.Exceptions);
	}

	[Theory]
	[InlineData(11, "")]
	[InlineData(1, "clip3")]
	public void StopBGMFadesOnlyInItsScenes(int scene, string after)
	{
		Play.Level(scene, 1);
		MusicSingleTone.me.StartCoroutine("StopBGM");
		Play.Wait(3.2f);
		Assert.Equal(after, Playing);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void TitleThenQueuedMessagesInThreeRowsAndANotTwiceMessageOnce()
	{
		Play.Level(1, 1);
		Assert.Equal("Level 1 - WHO", Play.Label("TextUnder").text);
		Assert.Equal(1f, Play.Alpha("TextUnder"));
		Play.Wait(5.5f);
		Assert.Equal(0f, Play.Alpha("TextUnder"));

		TextUnder.me.MessageOnAfter("A");
		TextUnder.me.MessageOnAfter("B");
		TextUnder.me.MessageOnAfter("C");
		Play.Wait(0.3f);
		string[] rows = { "TextUnder", "TextUnderSecond", "TextUnderThird" };
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(((char)('A' + i)).ToString(), Play.Label(rows[i]).text);
			Assert.Equal(1f, Play.Alpha(rows[i]));
			Assert.Equal(-250f - 40f * i, Row(rows[i]));
		}
		Play.Wait(5f);
		foreach (string row in rows)
			Assert.Equal(0f, Play.Alpha(row));

		TextUnder.me.MessageOnAfterButNotTwice("Once");
		TextUnder.me.MessageOnAfterButNotTwice("Once");
		Play.Wait(0.3f);
		Assert.Equal("Once", Play.Label("TextUnder").text);
		Assert.Equal(0f, Play.Alpha("TextUnderSecond"));
		Play.Wait(5f);
		Assert.Equal(0f, Play.Alpha("TextUnder"));
		// Once it has left, it may be shown again.
		TextUnder.me.MessageOnAfterButNotTwice("Once");
		Play.Wait(0.3f);
		Assert.Equal(1f, Play.Alpha("TextUnder"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void LowerRowsMoveUpWhenAnUpperRowLeaves()
	{
		Play.Level(13, 2); // no title
		TextUnder.me.MessageOnAfter("A");
		Play.Wait(1f);
		TextUnder.me.MessageOnAfter("B");
		Play.Wait(1f);
		TextUnder.me.MessageOnAfter("C");
		Play.Wait(3.6f); // A has left
		Assert.Equal(0f, Play.Alpha("TextUnder"));
		Assert.Equal(-250f, Row("TextUnderSecond"));
		Assert.Equal(-290f, Row("TextUnderThird"));
		Play.Wait(1f); // B has left
		Assert.Equal(-250f, Row("TextUnderThird"));

		// Only the third row is up: a new message goes below it, then moves up when it leaves.
		TextUnder.me.MessageOnAfter("D");
		Assert.Equal(-290f, Row("TextUnder"));
		Play.Wait(1f);
		Assert.Equal(0f, Play.Alpha("TextUnderThird"));
		Assert.Equal(-250f, Row("TextUnder"));
		Assert.Equal("D", Play.Label("TextUnder").text);

		// The top row stays when the third leaves while it is up.
		TextUnder.me.MessageOnAfter("E");
		TextUnder.me.MessageOnAfter("F");
		Play.Wait(3f);
		TextUnder.me.MessageOn("G");
		Play.Wait(2.5f);
		Assert.Equal(0f, Play.Alpha("TextUnderThird"));
		Assert.Equal(-250f, Row("TextUnder"));
		Assert.Equal(1, TextUnder.me.StackNum);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void TextBoxTypesClosesOnJumpWhenReadyAndGivesTheKeysBack()
	{
		const string text = "The mirror shows another world.";
		Play.Level(1, 1);
		Controller.me.keyHolded = true;
		TextBox.me.MessageOn(text);
		Play.Wait(0.5f);
		string typed = Play.Label("TextBox").text;
		Assert.True(typed.Length > 0 && typed.Length < text.Length);
		Assert.StartsWith(typed, text);

		// Jump while typing shows the whole text but does not close the box yet.
		Play.Press(KeyCode.Space);
		Assert.Equal(text, Play.Label("TextBox").text);
		Play.Wait(0.6f);
		Assert.Equal(1f, Play.Alpha("TextBox"));
		Assert.True(Play.Label("NextButton").enabled);
		Assert.Equal("Press Jump to continue", Play.Label("NextButton").text);

		Play.Press(KeyCode.Space);
		Play.Wait(0.3f);
		Assert.Equal(0f, Play.Alpha("TextBox"));
		Assert.False(Play.Label("NextButton").enabled);
		Play.Hold(KeyCode.RightArrow, 0.5f);
		Assert.True(PlatformerController.me.transform.position.x > 0.5f);
		Assert.Empty(Host.Exceptions);
	}
}
