using UnityEngine;

/// <summary>
/// One per level: the scene and world numbers, the flags the other scripts share, pause and slow
/// motion, the tagged effects, and respawning.
/// </summary>
public class Controller : MonoBehaviour
{
	public static Controller me;

	public int SceneNum;
	public int WorldNum;
	public Transform[] RespawnPoints;
	// Levels per world; the level keys start at 0, 13, 26, 39 and 52.
	public int[] WorldSceneMaxs = {13, 13, 13, 13, 9};

	[HideInInspector]
	public bool keyHolded, isHeStoppedForAnimation, paused, OutsideCollected, InsideCollected, RabbitCollected;
	[HideInInspector]
	public int RabbitNum;

	bool slow;

	void Awake()
	{
		me = this;
	}

	void Start()
	{
		MusicSingleTone.me.StartCoroutine("PlayBGMOfLevels");
		// Levels only: the world map (scene 100) the panel sends the player to must not show it again.
		if (MusicSingleTone.me.IsThisDEMO && WorldNum > 1 && SceneNum != 100)
		{
			MenuCall.me.StartCoroutine("DEMOInfoCalled");
		}
	}

	/// <summary>
	/// Called in pairs: the first pauses, the second resumes and gives the keys back.
	/// </summary>
	public void PauseTheGame()
	{
		if (!paused)
		{
			paused = true;
			Time.timeScale = 0f;
		}
		else
		{
			paused = false;
			Time.timeScale = 1f;
			keyHolded = false;
		}
	}

	/// <summary>
	/// Called in pairs like PauseTheGame: slow motion on, then off.
	/// </summary>
	public void SlowTheGame()
	{
		slow = !slow;
		Time.timeScale = slow ? 0.3f : 1f;
	}

	public void FadeIn(string tag)
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
		{
			TweenAlpha.Begin(go, 0.5f, 1f);
		}
	}

	public void FadeOut(string tag)
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
		{
			TweenAlpha.Begin(go, 0.5f, 0f);
		}
	}

	/// <summary>
	/// Ends the try: the player goes back to respawn point i and a death is counted.
	/// </summary>
	public void Respawn(int i)
	{
		PlatformerController.me.transform.position = RespawnPoints[i].position;
		PlatformerController.me.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		PlayerPrefsElite.SetInt("DeathNum", PlayerPrefs.GetInt("DeathNum", 0) + 1);
		SteamScript.me.DeathAccumulate();
	}

	// Sent by the player's K key.
	void Blood()
	{
		PlatformerController.me.anim.SetBool("Blood", false);
		Respawn(0);
	}
}
