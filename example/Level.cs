// The example's scene content: one level as a loaded scene would hold it, built by the host for
// every scene the game loads. It only creates objects and sets their fields, as a scene file
// would; every rule lives in the game's scripts (src/).
using UnityEngine;

/// <summary>
/// Static state set by Start is read later by Build, so Start must run before any load reaches
/// Build. The prefab caches outlive a single build, so each prefab is made once per run and handed
/// to every later level.
/// </summary>
public static class Level
{
	// The upper floor's top; the player (0.4 high) stands there with his centre at y 0.
	public const float GroundY = -0.2f;
	// The lower floor's top, reached by dropping through the pipe.
	public const float LowerGroundY = -2.2f;
	/// <summary>
	/// The player, the camera, the rider that carries the player's hints and both background layers
	/// are placed at this x.
	/// </summary>
	public const float StartX = 0f;
	// The wall left of the start (layer Wall, a Ground ledge on its top).
	public const float WallLeft = -3f, WallRight = -2.5f, WallTop = 1f;
	// Zone centres on the upper floor, met in this order walking right from the start.
	public const float EffectX = 2.5f, TitleX = 5.5f, BGColorX = 8f, CameraWorkX = 12f, TutorialAgainX = 15f;
	// ColliderForTutorialAgain sends the player to (20, 2): he lands at x 20 and walks on.
	public const float TeleportX = 20f, ZombieX = 22f, RespawnPointX = 23.5f;
	// The pit (a gap in the floor, ColliderForRespawn at its bottom) and the pipe lid over the drop.
	public const float PitLeft = 25f, PitRight = 25.8f, PipeX = 29f;
	// Zone centres on the lower floor, walking right from under the pipe.
	public const float ChatX = 33f, Chat2X = 39f, DaughterX = 46f;
	// The happy ending's machine (EndingControl puts the player at x 85.248).
	public const float MachineX = 88f;

	/// <summary>
	/// These are the defaults Build falls back on; only the scene name of the load being built can
	/// override them.
	/// </summary>
	static int startScene, startWorld;
	// A demo build's first scene holds MusicSingleTone with IsThisDEMO ticked.
	static bool demoBuild;
	/// <summary>
	/// These are lazy caches filled by ZombiePrefab and TilePrefab, and they are kept across scene
	/// loads.
	/// </summary>
	static GameObject zombiePrefab, tilePrefab, tilePrefab2;

	/// <summary>Registers the build's scenes and the builder, then loads "Level" + sceneNum.</summary>
	public static void Start(int sceneNum, int worldNum, bool demo = false)
	{
		// Stored before any load, because Build runs during the load and reads these values rather
		// than taking arguments.
		startScene = sceneNum;
		startWorld = worldNum;
		demoBuild = demo;
		// Clearing first means a second call to Start replaces the list instead of adding the
		// scene names again.
		Host.Scenes.Clear();
		// Only the chosen Level scene is registered. The other names are the world map, World1 to
		// World5 and the two endings.
		Host.Scenes.Add("Level" + sceneNum);
		Host.Scenes.Add("World");
		for (int i = 1; i <= 5; i++)
			Host.Scenes.Add("World" + i);
		Host.Scenes.Add("Ending_1");
		Host.Scenes.Add("Ending_2");
		// The builder is assigned before LoadScene, since the host builds every loaded scene
		// through it.
		Host.SceneBuilder = Build;
		Host.LoadScene("Level" + sceneNum);
	}

	static void Build(string sceneName)
	{
		// Each branch overrides these defaults. A name that matches no branch keeps both values
		// from Start.
		int sceneNum = startScene, worldNum = startWorld;
		// The exact "World" test must come before StartsWith("World"). Otherwise Substring(5)
		// would give "", TryParse would fail and worldNum would be set to 0.
		if (sceneName == "World")
		{
			sceneNum = 100;
			// MusicSingleTone.me carries the world number across loads. If it is absent, the world
			// from Start is used.
			if (MusicSingleTone.me != null)
				worldNum = MusicSingleTone.me.WorldNum;
		}
		else if (sceneName.StartsWith("World"))
		{
			sceneNum = 100;
			// Substring(5) drops the "World" prefix, so "World3" gives sceneNum 100 and worldNum
			// 3. A suffix that does not parse gives 0.
			int.TryParse(sceneName.Substring(5), out worldNum);
		}
		else if (sceneName == "Ending_1")
			sceneNum = 511;
		else if (sceneName == "Ending_2")
			sceneNum = 512;
		else if (sceneName.StartsWith("Level"))
			int.TryParse(sceneName.Substring(5), out sceneNum);

		// Both run on every load. The persistent part makes each object only when none is found,
		// so repeated loads do not duplicate it.
		BuildPersistent();
		BuildLevel(sceneNum, worldNum);
	}

	// What the game's first scene holds; the scripts keep these through loads themselves.
	static void BuildPersistent()
	{
		// Something already in the scene stops this from being made again, whether it was kept
		// from an earlier load or made earlier in this one.
		if (Object.FindObjectOfType<MusicSingleTone>() == null)
		{
			GameObject music = new GameObject("MusicSingleTone");
			music.AddComponent<AudioSource>();
			MusicSingleTone tone = music.AddComponent<MusicSingleTone>();
			tone.IsThisDEMO = demoBuild;
			// This makes 15 silent placeholder clips at indices 0 to 14, each 120 s long.
			tone.MusicClips = new AudioClip[15];
			for (int i = 0; i < 15; i++)
				tone.MusicClips[i] = Clip("clip" + i, 120f);
		}
		if (Object.FindObjectOfType<LoadingScreen>() == null)
		{
			LoadingScreen screen = new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
			screen.LS = new Sprite { name = "LS" };
			screen.LS1 = new Sprite { name = "LS1" };
			screen.LS2 = new Sprite { name = "LS2" };
			screen.LS3 = new Sprite { name = "LS3" };
			screen.LS4 = new Sprite { name = "LS4" };
		}
		if (Object.FindObjectOfType<LoadingAni>() == null)
			new GameObject("LoadingAni").AddComponent<LoadingAni>().Ani = new Sprite { name = "LoadingAni" };
		if (Object.FindObjectOfType<SteamManager>() == null)
		{
			GameObject steam = new GameObject("SteamManager");
			steam.AddComponent<SteamManager>();
			// SteamScript sits on the same object as SteamManager.
			steam.AddComponent<SteamScript>();
		}
	}

	/// <summary>
	/// The layout is identical for every scene number. sceneNum only reaches Controller. worldNum
	/// reaches Controller, the BGColor zone and the camera's background colour.
	/// </summary>
	static void BuildLevel(int sceneNum, int worldNum)
	{
		Controller controller = new GameObject("Controller").AddComponent<Controller>();
		controller.SceneNum = sceneNum;
		controller.WorldNum = worldNum;
		// The single respawn point stands at x 23.5, past the zombie zone and just before the pit.
		// Its y of 0 is the standing centre height on the upper floor.
		controller.RespawnPoints = new Transform[] { Obj("RespawnPoint0", RespawnPointX, 0f).transform };
		new GameObject("RetsnomBinding").AddComponent<RetsnomBinding>();
		new GameObject("ControllerDetector").AddComponent<ControllerDetector>();
		new GameObject("FlippingControl").AddComponent<FlippingControl>();
		new GameObject("Clock").AddComponent<Clock>();
		new GameObject("AllTextController").AddComponent<AllTextController>();

		// Floors and walls (BoxCollider2D, solid).
		Block("LeftEnd", -11f, GroundY, -10f, 4f, "Ground");
		// Floor1 runs from x -10 to 25 and is 1 thick. Its centre works out to (7.5, -0.7) with
		// size 35 by 1. It stops at PitLeft, leaving the 0.8-wide gap up to PitRight.
		Block("Floor1", -10f, GroundY - 1f, PitLeft, GroundY, "Ground");
		Block("Wall", WallLeft, GroundY, WallRight, WallTop, "Wall");
		// A 0.05-thin strip on the Ground layer covers the Wall's top, so the top of the wall
		// reads as ground while its sides stay Wall.
		Block("WallLedge", WallLeft, WallTop - 0.05f, WallRight, WallTop, "Ground");
		// Floor2 ends at 28.6 and the Barrier starts at 29.4. That leaves an 0.8 hole matching the
		// lid, which is centred at 29 and 0.8 wide.
		Block("Floor2", PitRight, GroundY - 3f, PipeX - 0.4f, GroundY, "Ground");
		// The Barrier spans y -1.2 to 3.0. It blocks the upper floor to the right of the pipe and
		// ends 1 above the lower floor's top.
		Block("Barrier", PipeX + 0.4f, LowerGroundY + 1f, PipeX + 1f, GroundY + 3.2f, "Ground");
		// The lower floor begins under the pipe hole at 28.6 and runs to 95, past the machine at
		// 88.
		Block("LowerFloor", PipeX - 0.4f, LowerGroundY - 1f, 95f, LowerGroundY, "Ground");

		GameObject player = Player();
		Transform ui = new GameObject("UI Root").transform;
		// The black overlay starts fully transparent. The room, ending and falling scripts share
		// it, along with the two text labels.
		GameObject black = Sprite("Black", 0f, 0f, 0f, ui);
		black.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
		GameObject text1 = Label("Text1", 0f, 40f, "", ui).gameObject;
		GameObject text2 = Label("Text2", 0f, -40f, "", ui).gameObject;

		// Upper floor zones.
		GameObject effectZone = Zone("EffectZone", EffectX, GroundY, 2f);
		effectZone.tag = "Effect";
		effectZone.AddComponent<CollisionDetector>();
		// The effect sprite carries the same "Effect" tag as its zone.
		Sprite("Effect", EffectX, 1.5f, 0f).tag = "Effect";

		CollisionDetectorForTitle title = Zone("TitleZone", TitleX, GroundY, 2f).AddComponent<CollisionDetectorForTitle>();
		title.Num = 1;
		title.Credit1 = Label("Credit1", 0f, 100f, "Credit 1", ui).gameObject;
		title.Credit2 = Label("Credit2", 0f, 60f, "Credit 2", ui).gameObject;
		title.Credit3 = Label("Credit3", 0f, 20f, "Credit 3", ui).gameObject;

		// Index 0 is black and indices 1 to 5 are the world colours. The camera reads
		// colors[Clamp(worldNum, 1, 5)], so world 0 gets colour 1 and world 7 gets colour 5.
		Color[] colors = {
			Color.black, new Color(0.53f, 0.81f, 0.92f), new Color(0.96f, 0.76f, 0.42f),
			new Color(0.55f, 0.75f, 0.5f), new Color(0.45f, 0.4f, 0.6f), new Color(0.3f, 0.3f, 0.35f) };
		// worldNum % 5 + 1 gives the next world in a cycle: world 2 gives 3, and world 5 gives 1.
		Zone("BGColorZone", BGColorX, GroundY, 0.5f).AddComponent<CollisionDetectorForBGColor>().WorldNum = worldNum % 5 + 1;
		Zone("CameraWorkZone", CameraWorkX, GroundY, 3f).AddComponent<ColliderForCameraWork>().Number = 1;
		Zone("TutorialAgainZone", TutorialAgainX, GroundY, 0.5f).AddComponent<ColliderForTutorialAgain>();

		// This zone is the same size as a Zone, 0.5 wide and 2 high from the floor, but it uses a
		// 2D trigger. The player carries both a 2D and a 3D box, so he meets triggers of either
		// kind.
		GameObject zombieZone = Obj("ZombieZone", ZombieX, GroundY + 1f);
		BoxCollider2D zombieTrigger = zombieZone.AddComponent<BoxCollider2D>();
		zombieTrigger.size = new Vector2(0.5f, 2f);
		zombieTrigger.isTrigger = true;
		zombieZone.AddComponent<ColliderForZombie>().Num = 1;
		// The spawner sits 3 units up over the pit's centre, at x 25.4.
		Obj("Spawner1", (PitLeft + PitRight) / 2, 3f).AddComponent<Spawner>().ZombiePrefab = ZombiePrefab();

		// The respawn trigger spans y -3.2 to -1.2 and is exactly the pit's 0.8 width, below the
		// floor's bottom at -1.2.
		GameObject pitBottom = Obj("PitBottom", (PitLeft + PitRight) / 2, GroundY - 2f);
		BoxCollider pitBox = pitBottom.AddComponent<BoxCollider>();
		pitBox.size = new Vector3(PitRight - PitLeft, 2f, 1f);
		pitBox.isTrigger = true;
		pitBottom.AddComponent<ColliderForRespawn>();

		// The lid's centre at -0.3 and height 0.2 put its top flush with the floor at -0.2. It is
		// not a trigger.
		GameObject lid = Obj("PipeLid", PipeX, GroundY - 0.1f);
		BoxCollider lidBox = lid.AddComponent<BoxCollider>();
		lidBox.size = new Vector3(0.8f, 0.2f, 1f);
		// Pipe and PadUnderLine hold the same lid collider.
		Zone("Pipe", PipeX, GroundY, 0.8f).AddComponent<Pipe>().m_collider = lidBox;
		Sprite("PadUnderLine", PipeX, GroundY - 0.25f, 1f).AddComponent<PadUnderLine>().ColliderOfPad = lidBox;

		// Lower floor: the old man's two chats and the daughter's room.
		float standY = LowerGroundY + 0.2f;
		GameObject oldMan = Sprite("OldMan", ChatX + 3f, standY, 1f);
		oldMan.AddComponent<Animator>();
		// The old man's speech label is a child 0.6 above him. chat2 also speaks through this same
		// bubble.
		Blah blahOld = Label("OldManBlah", 0f, 0.6f, "", oldMan.transform).gameObject.AddComponent<Blah>();
		// This point is one of the camera's framing targets, assigned as OldMan2.
		GameObject oldManShot = Obj("OldManShot", ChatX + 1.5f, standY + 0.5f);

		ColliderForChat chat = Zone("ChatZone", ChatX, LowerGroundY, 0.5f).AddComponent<ColliderForChat>();
		Sound(chat.gameObject, "Gunshot", 1f);
		// Each stopper stands 1.5 to the right of its zone, so the player is held just past the
		// trigger.
		chat.Stopper = Stopper("ChatStopper", ChatX + 1.5f, LowerGroundY);
		chat.Old = oldMan.GetComponent<Animator>();
		chat.blahOld = blahOld;

		ColliderForChat2 chat2 = Zone("Chat2Zone", Chat2X, LowerGroundY, 0.5f).AddComponent<ColliderForChat2>();
		Sound(chat2.gameObject, "Chat2Sound", 1f);
		chat2.Stopper = Stopper("Chat2Stopper", Chat2X + 1.5f, LowerGroundY);
		// TweenPosition raises the bricks to local (0, 0.56, 0), so they sit in a holder.
		Transform bricksHolder = Obj("BricksHolder", Chat2X + 2.5f, LowerGroundY).transform;
		// Bricks sits at the holder's origin, so the holder's position sets where the bricks end
		// up after the tween.
		chat2.Bricks = Sprite("Bricks", 0f, 0f, 1f, bricksHolder);
		Sound(chat2.Bricks, "BricksFall", 2f);
		// The UI copy of the vaccine starts invisible at y -200. The world copy lies on the floor
		// at the bricks' x.
		chat2.VaccineSprite = Sprite("VaccineSprite", 0f, -200f, 0f, ui);
		chat2.VaccineSpriteItem = Sprite("VaccineItem", Chat2X + 2.5f, standY, 1f);
		GameObject daughter = Sprite("Daughter", Chat2X + 4f, standY, 1f);
		chat2.DaughterAnim = daughter.AddComponent<Animator>();
		chat2.blahOld = blahOld;

		ColliderForDaughter room = Zone("DaughterZone", DaughterX, LowerGroundY, 0.5f).AddComponent<ColliderForDaughter>();
		Sound(room.gameObject, "DaughterTheme", 3f);
		room.Stopper = Stopper("DaughterStopper", DaughterX + 1.5f, LowerGroundY);
		room.DaughterBack = Sprite("DaughterBack", DaughterX + 4f, standY + 1f, 0f);
		room.DaughterAni = Sprite("DaughterAni", DaughterX + 3f, standY, 1f);
		room.DaughterAni.AddComponent<Animator>();
		room.Text1 = text1;
		room.Text2 = text2;
		room.Black = black;
		room.Mirror = Sprite("Mirror", DaughterX + 5f, standY + 1.5f, 0f);
		room.Mirror.AddComponent<Animator>();
		// Trigger boxes by the second ending's walk-out spot (-5.83, 0.085); the third starts off.
		room.Collider1 = TriggerBox("Collider1", -5f, 0.8f);
		room.Collider2 = TriggerBox("Collider2", -6f, 0.8f);
		room.Collider3 = TriggerBox("Collider3", -7f, 0.8f);
		// Collider3 starts disabled and the cube starts inactive. The room script turns them on.
		room.Collider3.enabled = false;
		room.Cube = Sprite("MirrorCube", -6.5f, 2f, 1f);
		room.Cube.AddComponent<CubeRotator>();
		room.Cube.SetActive(false);
		// The four E images sit 100 apart, centred on the UI origin.
		room.E1 = Sprite("E1", -150f, 0f, 0f, ui);
		room.E2 = Sprite("E2", -50f, 0f, 0f, ui);
		room.E3 = Sprite("E3", 50f, 0f, 0f, ui);
		room.E4 = Sprite("E4", 150f, 0f, 0f, ui);
		Sound(room.E4, "E4Sound", 2f);
		room.CongratInfo1 = Label("CongratInfo1", 0f, 120f, "CONGRATULATIONS", ui).gameObject;
		room.CongratInfo2 = Label("CongratInfo2", 0f, 80f, "", ui).gameObject;
		room.CongratInfo3 = Label("CongratInfo3", 0f, -40f, "", ui).gameObject;
		// The room view is a camera target over the daughter's room.
		Transform roomView = Obj("Room", DaughterX + 4f, standY + 1f).transform;

		// What the ending scenes drive.
		EndingControl ending = Obj("EndingControl", MachineX - 3f, standY).AddComponent<EndingControl>();
		Sound(ending.gameObject, "EndingSound", 3f);
		ending.Text1 = text1;
		ending.Text2 = text2;
		ending.Black = black;
		ending.Cube = Sprite("Cube", MachineX, standY + 1.5f, 1f);
		ending.Cube.AddComponent<CubeRotator>();
		ending.endingDoor = Sprite("EndingDoor", MachineX - 2f, standY + 0.3f, 0f);
		ending.endingDoor.AddComponent<Animator>();
		Sound(ending.endingDoor, "DoorOpen", 2f);
		ending.Daughter = Sprite("DaughterImage", 0f, 0f, 0f, ui);
		Transform machine = Obj("Machine", MachineX, standY + 1f).transform;

		// The tile spawner sits above the left wall area at (-6, 4).
		TilesSpawner tiles = Obj("TilesSpawner", -6f, 4f).AddComponent<TilesSpawner>();
		// Passing the cache field by ref lets one helper fill Tile and Tile2 separately.
		tiles.tilesPrefab = TilePrefab(ref tilePrefab, "Tile");
		tiles.tilesPrefab2 = TilePrefab(ref tilePrefab2, "Tile2");
		Sprite("Eye", 0f, 0f, 1f, ui).AddComponent<EyeAlpha>();
		FallingControl falling = new GameObject("FallingControl").AddComponent<FallingControl>();
		falling.Text1 = text1;
		falling.Text2 = text2;
		falling.Black = black;

		// The camera and two background layers.
		GameObject cam = Obj("Main Camera", StartX, 0f);
		cam.transform.position = new Vector3(StartX, 0f, -10f);
		// This tag is what Camera.main looks up.
		cam.tag = "MainCamera";
		Camera camera = cam.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = 5f;
		camera.backgroundColor = colors[Mathf.Clamp(worldNum, 1, 5)];
		CameraFollowPlayer follow = cam.AddComponent<CameraFollowPlayer>();
		follow.OldMan = oldMan.transform;
		follow.OldMan2 = oldManShot.transform;
		follow.Room = roomView;
		follow.Machine = machine;
		follow.Black = black;
		follow.WorldColors = colors;
		// NormalSize repeats the starting orthographic size of 5.
		follow.NormalSize = 5f;
		// The two layers differ in parallax scale (0.5 and 0.2) and reduction factor, and share a
		// smoothing of 3.
		ParaBack far = Sprite("ParaBack1", StartX, 2f, 1f).AddComponent<ParaBack>();
		far.parallaxScale = 0.5f;
		far.parallaxReductionFactor = 0f;
		far.smoothing = 3f;
		ParaBack farther = Sprite("ParaBack2", StartX, 3f, 1f).AddComponent<ParaBack>();
		farther.parallaxScale = 0.2f;
		farther.parallaxReductionFactor = 1f;
		farther.smoothing = 3f;

		// The HUD and tutorials come after the gameplay objects. The player's bubble follows them.
		BuildHud(ui);
		BuildTutorials(ui);

		// The player's bubble is made last, so it is the Blah.me the endings speak through.
		Blah blahPlayer = Label("PlayerBlah", 0f, 0.6f, "", player.transform).gameObject.AddComponent<Blah>();
		chat.blahPlayer = blahPlayer;
		// Only the two chats get the player's bubble. The room and ending objects get none here.
		chat2.blahPlayer = blahPlayer;
	}

	static GameObject Player()
	{
		// The player starts fully visible at (StartX, 0), standing on the upper floor.
		GameObject player = Sprite("Player", StartX, 0f, 1f);
		player.tag = "Player";
		Animator anim = player.AddComponent<Animator>();
		// The clips' animation events.
		anim.AddEvent("Jump", 0.1f, "Jump");
		anim.AddEvent("Jump", 0.4f, "JumpIsOver");
		for (int i = 1; i <= 5; i++)
			anim.AddEvent("CrawlEnd", 0.1f * i, "CrawlingAlmostFinished");
		anim.AddEvent("CrawlEnd", 0.6f, "CrawlingFinished");
		// jumpForce 1000 gives 1000 / 4 * 0.02 = 5 units/s up: about 1.5 units high at 0.85 g.
		Rigidbody2D body = player.AddComponent<Rigidbody2D>();
		body.mass = 4f;
		body.gravityScale = 0.85f;
		// The boxes are 0.2 wide and 0.4 high, so the feet are at -0.2 and the sides at ±0.1.
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.4f);
		player.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.4f, 1f);
		player.AddComponent<PlatformerController>();
		// The probes, for facing right (Flip mirrors them): feet; chest and knees ahead; straight
		// up; and two above the ledge ahead.
		Obj("groundCheck", 0f, -0.2f, player.transform);
		// The wall checks at 0.15 lie just beyond the 0.1 half-width.
		Obj("wallCheck", 0.15f, -0.02f, player.transform);
		Obj("wallCheck2", 0.15f, -0.15f, player.transform);
		Obj("wallCheck3", 0f, 0.3f, player.transform);
		Obj("wallCheckForCrawl", 0.15f, 0.3f, player.transform);
		Obj("wallCheckForCrawl2", 0.3f, 0.3f, player.transform);
		return player;
	}

	// The message rows, the text box, the pause menu, the mirror selector and the item popup.
	static void BuildHud(Transform ui)
	{
		// The three message rows stand 40 apart, at -250, -290 and -330.
		Label("TextUnder", 0f, -250f, "", ui).gameObject.AddComponent<TextUnder>();
		Label("TextUnderSecond", 0f, -290f, "", ui).gameObject.AddComponent<TextUnderSecond>();
		Label("TextUnderThird", 0f, -330f, "", ui).gameObject.AddComponent<TextUnderThird>();

		UILabel boxLabel = Label("TextBox", 0f, -150f, "", ui);
		TypewriterEffect typewriter = boxLabel.gameObject.AddComponent<TypewriterEffect>();
		TextBox box = boxLabel.gameObject.AddComponent<TextBox>();
		box.nextButton = Label("NextButton", 200f, -200f, "", ui);
		// Label hides every label at alpha 0. The next button is set back to 1 but disabled, so
		// showing it depends only on enabling it.
		box.nextButton.alpha = 1f;
		box.nextButton.enabled = false;
		// The typewriter calls the box back once the whole text is shown.
		EventDelegate.Add(typewriter.onFinished, box.ReadyToDismiss);

		GameObject menuObject = Obj("MenuCall", 0f, 0f, ui);
		MenuCall menu = menuObject.AddComponent<MenuCall>();
		Transform m = menuObject.transform;
		menu.ResumeButton = Label("ResumeButton", 0f, 50f, "", m).gameObject;
		menu.StatsButton = Label("StatsButton", 0f, -20f, "", m).gameObject;
		menu.RESTARTButton = Label("RESTARTButton", 0f, -20f, "", m).gameObject;
		menu.ExitButton = Label("ExitButton", 0f, -90f, "", m).gameObject;
		menu.OptionsButton = Label("OptionsButton", 0f, -160f, "", m).gameObject;
		menu.CreditButton = Label("CreditButton", 0f, -160f, "", m).gameObject;
		menu.RealQuitButton = Label("RealQuitButton", 0f, -230f, "", m).gameObject;
		menu.SoundButton = Label("SoundButton", 0f, 50f, "", m).gameObject;
		menu.GraphicsButton = Label("GraphicsButton", 0f, -20f, "", m).gameObject;
		menu.HowToPlayButton = Label("HowToPlayButton", 0f, -90f, "", m).gameObject;
		menu.LanguageButton = Label("LanguageButton", 0f, -160f, "", m).gameObject;
		menu.ResetButton = Label("ResetButton", 0f, -230f, "", m).gameObject;
		menu.MusicButton = Label("MusicButton", 0f, 50f, "", m).gameObject;
		menu.SFXButton = Label("SFXButton", 0f, -20f, "", m).gameObject;
		menu.GraphicsText = Label("GraphicsText", 0f, 50f, "", m).gameObject;
		menu.ApplyText = Label("ApplyText", 0f, -20f, "", m).gameObject;
		menu.Caution2Text = Label("Caution2Text", 0f, -90f, "", m).gameObject;
		menu.CautionButton = Label("CautionButton", 0f, 50f, "", m).gameObject;
		menu.CancelButton = Label("CancelButton", 0f, -20f, "", m).gameObject;
		menu.ClearButton = Label("ClearButton", 0f, -90f, "", m).gameObject;
		menu.StatsText = Label("StatsText", 0f, 0f, "", m).gameObject;
		menu.Credit1Button = Label("Credit1Button", 0f, 0f, "Credits 1/3", m).gameObject;
		menu.Credit2Button = Label("Credit2Button", 0f, 0f, "Credits 2/3", m).gameObject;
		menu.Credit3Button = Label("Credit3Button", 0f, 40f, "Credits 3/3", m).gameObject;
		menu.Credit4Button = Label("Credit4Button", 0f, -40f, "Thank you for playing", m).gameObject;
		menu.DEMOInfo = Label("DEMOInfo", 0f, 0f, "End of the demo", m).gameObject;
		menu.HowToPlaySprite = Sprite("HowToPlaySprite", 0f, 0f, 0f, m);
		menu.HowToPlaySprite_Kor = Sprite("HowToPlaySprite_Kor", 0f, 0f, 0f, m);

		// The selector (its box slides) beside the two mode buttons.
		GameObject selector = Obj("MirrorSelect", 300f, 40f, ui);
		MirrorSelect mirror = selector.AddComponent<MirrorSelect>();
		mirror.IsChoiceEnabled = true;
		mirror.RedBox = Sprite("RedBox", 0f, 0f, 0f, selector.transform);
		mirror.BoxShadow = Sprite("BoxShadow", 0f, 0f, 0f, selector.transform);
		mirror.ConcaveButton = Sprite("ConcaveButton", 300f, 40f, 0f, ui);
		mirror.NotConcaveButton = Sprite("NotConcaveButton", 300f, -72f, 0f, ui);

		GameObject popup = Obj("UIControllerForItem", 0f, 0f, ui);
		UIControllerForItem item = popup.AddComponent<UIControllerForItem>();
		// Three vaccine icons stand 60 apart at -200, with VaccineX2 to their right at 100.
		item.VaccineSprite1 = Sprite("VaccineSprite1", -60f, -200f, 0f, popup.transform);
		item.VaccineSprite2 = Sprite("VaccineSprite2", 0f, -200f, 0f, popup.transform);
		item.VaccineSprite3 = Sprite("VaccineSprite3", 60f, -200f, 0f, popup.transform);
		item.VaccineSprite1.AddComponent<Animator>();
		item.VaccineSprite2.AddComponent<Animator>();
		item.VaccineSprite3.AddComponent<Animator>();
		item.VaccineX2 = Sprite("VaccineX2", 100f, -200f, 0f, popup.transform);
	}

	// The hint sprites: one set rides with the player, the other stands in the level.
	static void BuildTutorials(Transform ui)
	{
		// The rider is not parented to the player. Its hints are placed relative to the rider.
		GameObject rider = Obj("TutorialFollowPlayer", StartX, 0f);
		TutorialFollowPlayer follow = rider.AddComponent<TutorialFollowPlayer>();
		Transform r = rider.transform;
		follow.RightTutorial = Sprite("RightTutorial", 0.4f, 0.5f, 0f, r);
		follow.LeftTutorial = Sprite("LeftTutorial", -0.4f, 0.5f, 0f, r);
		follow.AltTutorial = Sprite("AltTutorial", 0f, 0.7f, 0f, r);
		follow.ClockTutorial = Sprite("ClockTutorial", 0f, 0.9f, 0f, r);
		follow.KTutorial = Sprite("KTutorial", 0f, 0.7f, 0f, r);
		follow.WSTutorial = Sprite("WSTutorial", 0f, 0.5f, 0f, r);
		// KSprite is only a sprite asset for the script to swap in; nothing places it.
		follow.KSprite = new Sprite { name = "KTutorialPad" };

		// The board's hints stand one unit apart from x 1 to 19, relative to (StartX, 3).
		// DownArrow shares Mirror2's x, half a unit lower.
		GameObject board = Obj("TutorialNotFollowingHim", StartX, 3f);
		TutorialNotFollowingHim hints = board.AddComponent<TutorialNotFollowingHim>();
		Transform b = board.transform;
		hints.UpTutorial = Sprite("UpTutorial", 1f, 0f, 0f, b);
		hints.UpSprite = new Sprite { name = "UpTutorialPad" };
		hints.CrawlTutorial = Sprite("CrawlTutorial", 2f, 0f, 0f, b);
		hints.ItemCureTutorial = Sprite("ItemCureTutorial", 3f, 0f, 0f, b);
		hints.ItemKeyTutorial = Sprite("ItemKeyTutorial", 4f, 0f, 0f, b);
		hints.ButtonTutorial = Sprite("ButtonTutorial", 5f, 0f, 0f, b);
		hints.DownTutorial = Sprite("DownTutorial", 6f, 0f, 0f, b);
		hints.WTutorial = Sprite("WTutorial", 7f, 0f, 0f, b);
		hints.WTutorial2 = Sprite("WTutorial2", 8f, 0f, 0f, b);
		hints.FlipTutorial1 = Sprite("FlipTutorial1", 9f, 0f, 0f, b);
		hints.FlipTutorial2 = Sprite("FlipTutorial2", 10f, 0f, 0f, b);
		hints.DeadEndTutorial = Sprite("DeadEndTutorial", 11f, 0f, 0f, b);
		hints.SecondAlt = Sprite("SecondAlt", 12f, 0f, 0f, b);
		hints.AltHole = Sprite("AltHole", 13f, 0f, 0f, b);
		hints.ThirdCure = Sprite("ThirdCure", 14f, 0f, 0f, b);
		hints.ClimbAlt = Sprite("ClimbAlt", 15f, 0f, 0f, b);
		hints.Back = Sprite("Back", 16f, 0f, 0f, b);
		hints.Mirror2 = Sprite("Mirror2", 17f, 0f, 0f, b);
		hints.DownArrow = Sprite("DownArrow", 17f, -0.5f, 0f, b);
		hints.DestroyTutorial = Sprite("DestroyTutorial", 18f, 0f, 0f, b);
		hints.Ladder = Sprite("Ladder", 19f, 0f, 0f, b);

		// The hint zones the tutorials find by name, out of the way above the level.
		string[] names = { "Collider6", "ColliderSecondAlt", "ColliderClimbAlt", "ColliderThirdCure", "ColliderAltHole" };
		// This makes five 0.5-by-2 triggers at x 0, 2, 4, 6 and 8, y 10.
		for (int i = 0; i < names.Length; i++)
			TriggerBox(names[i], 2f * i, 10f);
	}

	/// <summary>
	/// The zombie is made and turned into a prefab on the first call. The static field keeps it, so
	/// later calls and builds return what it holds.
	/// </summary>
	static GameObject ZombiePrefab()
	{
		if (zombiePrefab == null)
		{
			zombiePrefab = Sprite("Zombie", 0f, 0f, 1f);
			zombiePrefab.tag = "Enemy";
			zombiePrefab.AddComponent<Rigidbody2D>();
			zombiePrefab.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.4f);
			zombiePrefab.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.4f, 1f);
			zombiePrefab.AddComponent<Zombie>();
			Host.MakePrefab(zombiePrefab);
		}
		return zombiePrefab;
	}

	/// <summary>
	/// The same lazy pattern as the zombie, for whichever cache field is passed by ref.
	/// </summary>
	static GameObject TilePrefab(ref GameObject prefab, string name)
	{
		if (prefab == null)
		{
			prefab = Sprite(name, 0f, 0f, 1f);
			Host.MakePrefab(prefab);
		}
		return prefab;
	}

	static GameObject Obj(string name, float x, float y, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// SetParent with false keeps the local placement, so x and y are relative to the parent.
		// Without a parent they are world coordinates. z is always 0.
		if (parent != null)
			go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	// A blank placeholder sprite at that alpha.
	static GameObject Sprite(string name, float x, float y, float alpha, Transform parent = null)
	{
		GameObject go = Obj(name, x, y, parent);
		SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
		// Each renderer gets a fresh, empty Sprite named after its object.
		sprite.sprite = new Sprite { name = name };
		sprite.color = new Color(1f, 1f, 1f, alpha);
		return go;
	}

	// A label, hidden (alpha 0) until a script shows it.
	static UILabel Label(string name, float x, float y, string text, Transform parent)
	{
		UILabel label = Obj(name, x, y, parent).AddComponent<UILabel>();
		label.text = text;
		label.alpha = 0f;
		return label;
	}

	// Solid level geometry between two corners, on the layer Ground or Wall.
	static void Block(string name, float x0, float y0, float x1, float y1, string layer)
	{
		// The box is centred between the corners and sized by their difference. For Wall, (-3,
		// -0.2) to (-2.5, 1) gives centre (-2.75, 0.4) and size 0.5 by 1.2.
		GameObject go = Obj(name, (x0 + x1) / 2, (y0 + y1) / 2);
		go.layer = LayerMask.NameToLayer(layer);
		go.AddComponent<BoxCollider2D>().size = new Vector2(x1 - x0, y1 - y0);
	}

	// A trigger zone standing on the floor at groundY, 2 high.
	static GameObject Zone(string name, float x, float groundY, float width)
	{
		// Centring at groundY + 1 with height 2 makes the box span from the floor up to 2 above
		// it.
		GameObject go = Obj(name, x, groundY + 1f);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, 2f, 1f);
		box.isTrigger = true;
		return go;
	}

	static BoxCollider TriggerBox(string name, float x, float y)
	{
		// A 0.5-by-2 trigger is centred on (x, y), not stood on a floor the way Zone's are.
		BoxCollider box = Obj(name, x, y).AddComponent<BoxCollider>();
		box.size = new Vector3(0.5f, 2f, 1f);
		box.isTrigger = true;
		return box;
	}

	// A solid 3D box 1 high on the floor that stops the player until a cutscene removes it.
	static BoxCollider Stopper(string name, float x, float groundY)
	{
		// The centre at groundY + 0.5 with height 1 spans from the floor to 1 above it. The box is
		// not a trigger.
		BoxCollider box = Obj(name, x, groundY + 0.5f).AddComponent<BoxCollider>();
		box.size = new Vector3(0.2f, 1f, 1f);
		return box;
	}

	static AudioSource Sound(GameObject go, string clip, float seconds)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		// Callers ignore the returned source. The clip is a silent placeholder.
		source.clip = Clip(clip, seconds);
		return source;
	}

	// A blank clip of that length.
	static AudioClip Clip(string name, float seconds)
	{
		// This is mono at 44100 samples per second and not streamed. For example, 120 s gives
		// 5,292,000 samples. The cast truncates fractions of a sample.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}
}
