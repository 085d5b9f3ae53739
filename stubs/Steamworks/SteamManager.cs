// Stand-in for Steamworks.NET's SteamManager script: the one persistent object that starts the
// (stand-in) Steam client, tells whether it runs, and dispatches the queued Steam callbacks every frame.
using UnityEngine;
using Steamworks;

public class SteamManager : MonoBehaviour {

	static SteamManager s_instance;
	bool m_bInitialized;

	/// <summary>True while the first SteamManager exists, is enabled and is on an active object.</summary>
	public static bool Initialized {
		get {
			return s_instance != null && s_instance.m_bInitialized
				&& s_instance.enabled && s_instance.gameObject.activeInHierarchy;
		}
	}

	void Awake() {
		// Only one SteamManager lives; later copies remove their object.
		if (s_instance != null) {
			Destroy(gameObject);
			return;
		}
		s_instance = this;
		DontDestroyOnLoad(gameObject);
		m_bInitialized = SteamAPI.Init();
	}

	void OnDestroy() {
		if (s_instance == this)
			s_instance = null;
	}

	void Update() {
		if (Initialized)
			SteamAPI.RunCallbacks();
	}
}
