/*
 * Tracks game progress for Steam achievements and saves per-level score data to a binary file.
 * When Steam is initialized, OnEnable registers the Steam callbacks, and Update asks for the
 * user's stats until the request is accepted. Once OnUserStatsReceived marks the stats valid,
 * every frame checks each not-yet-achieved entry against in-memory flags and counters. Game code
 * sets those values through WorldClearStatusChange, RabbitStatusChange, ZombieKillAccumulate and
 * DeathAccumulate. Separately, SaveScores copies PlayerPrefs into highScores[0] and writes
 * mainResources.dat, and LoadScores either pushes that file back into PlayerPrefsElite or builds
 * highScores[0] from PlayerPrefs.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class SteamScript : MonoBehaviour {

	//Needed
	public static SteamScript me;
	
	/// <summary>
	/// Serializable because the whole highScores list is written with BinaryFormatter. Each array
	/// is indexed by level number 0–60 and has 61 entries when LoadScores builds it.
	/// ScoreEntryBinder must accept this type for loading to work.
	/// </summary>
	[System.Serializable]
	public class ScoreEntry
	{
		public int[] LevelICleared;
		public int[] LevelIRabbitCollected;
		public int[] LevelITimeConsumed;
		public int DeathNum;
		public int ZombiesKilled;
	}
	
	//////////////////////////////////////////////////////////////////////////
	//
	//                       All about steam
	//
	//////////////////////////////////////////////////////////////////////////
	
	private Steamworks.CGameID m_GameID;
	/// <summary>
	/// True once RequestCurrentStats has returned true. OnEnable resets it, so stats are requested
	/// again after every re-enable.
	/// </summary>
	private bool m_bRequestedStats;
	/// <summary>
	/// Gates achievement evaluation in Update. Only OnUserStatsReceived sets it, and only on
	/// k_EResultOK, so nothing unlocks before Steam's achieved states are known.
	/// </summary>
	private bool m_bStatsValid;
	/// <summary>
	/// Raised by UnlockAchievement. Update calls StoreStats every frame while this is true and
	/// clears it only when StoreStats returns true.
	/// </summary>
	private bool m_bStoreStats;
	
	/// <summary>
	/// Progress fields fed only by the public status methods. They start false or zero each run, so
	/// an achievement unlocks only after the matching status method is called in the current
	/// session.
	/// </summary>
	private bool m_bLevel11Cleared;
	private bool m_bLevel24Cleared;
	private bool m_bLevel37Cleared;
	private bool m_bLevel50Cleared;
	private bool m_bLevel59Cleared;
	private int m_iWorld1RabbitNum;
	private int m_iWorld2RabbitNum;
	private int m_iWorld3RabbitNum;
	private int m_iWorld4RabbitNum;
	private int m_iWorld5RabbitNum;
	private bool m_bHappyEndingCleared;
	private bool m_bRealEndingCleared;
	private int m_iDeathNum;
	private int m_iZombieNum;
	private bool m_bZombieKilledLevel0;
	private int m_iRabbitNum;
	private bool m_bLevel122538Cleared;
	

	protected Steamworks.Callback<Steamworks.UserStatsReceived_t> m_UserStatsReceived;
	protected Steamworks.Callback<Steamworks.UserStatsStored_t> m_UserStatsStored;
	protected Steamworks.Callback<Steamworks.UserAchievementStored_t> m_UserAchievementStored;
	protected Steamworks.Callback<Steamworks.GameOverlayActivated_t> m_GameOverlayActivated;
	private Steamworks.CallResult<Steamworks.NumberOfCurrentPlayers_t> m_NumberOfCurrentPlayers;
	
	/// <summary>
	/// Each member name is passed through ToString() to SetAchievement and GetAchievement, so it
	/// must match the achievement's API name on Steam. Renaming a member changes which achievement
	/// is queried.
	/// </summary>
	private enum Achievement : int
	{
		ACH_WORLD1_TRAVELER,
		ACH_WORLD2_TRAVELER,
		ACH_WORLD3_TRAVELER,
		ACH_WORLD4_TRAVELER,
		ACH_WORLD5_TRAVELER,
		ACH_WORLD1_MASTER,
		ACH_WORLD2_MASTER,
		ACH_WORLD3_MASTER,
		ACH_WORLD4_MASTER,
		ACH_WORLD5_MASTER,
		ACH_HAPPY_ENDING,
		ACH_REAL_ENDING,
		ACH_REINCARNATION,
		ACH_ZOMBIE_KILLER,
		ACH_ZOMBIE_HATER,
		ACH_RABBIT_COLLECTOR,
		ACH_HIDDEN_ROOMS
	};
	
	
	/// <summary>
	/// Update and OnUserStatsReceived both iterate this array, so an achievement missing from it is
	/// never evaluated. The display names and empty descriptions given here are replaced by Steam's
	/// "name" and "desc" attributes once stats arrive.
	/// </summary>
	private Achievement_t[] m_Achievements = new Achievement_t[] {
		new Achievement_t(Achievement.ACH_WORLD1_TRAVELER, "World1 Traveler", ""),
		new Achievement_t(Achievement.ACH_WORLD2_TRAVELER, "World2 Traveler", ""),
		new Achievement_t(Achievement.ACH_WORLD3_TRAVELER, "World3 Traveler", ""),
		new Achievement_t(Achievement.ACH_WORLD4_TRAVELER, "World4 Traveler", ""),
		new Achievement_t(Achievement.ACH_WORLD5_TRAVELER, "World5 Traveler", ""),
		new Achievement_t(Achievement.ACH_WORLD1_MASTER, "World1 Master", ""),
		new Achievement_t(Achievement.ACH_WORLD2_MASTER, "World2 Master", ""),
		new Achievement_t(Achievement.ACH_WORLD3_MASTER, "World3 Master", ""),
		new Achievement_t(Achievement.ACH_WORLD4_MASTER, "World4 Master", ""),
		new Achievement_t(Achievement.ACH_WORLD5_MASTER, "World5 Master", ""),
		new Achievement_t(Achievement.ACH_HAPPY_ENDING, "The Happy Ending", ""),
		new Achievement_t(Achievement.ACH_REAL_ENDING, "The Real Ending", ""),
		new Achievement_t(Achievement.ACH_REINCARNATION, "Reincarnation", ""),
		new Achievement_t(Achievement.ACH_ZOMBIE_KILLER, "Zombie Killer", ""),
		new Achievement_t(Achievement.ACH_ZOMBIE_HATER, "Zombie Hater", ""),
		new Achievement_t(Achievement.ACH_RABBIT_COLLECTOR, "Rabbit Collector", ""),
		new Achievement_t(Achievement.ACH_HIDDEN_ROOMS, "Thanatos", "")
	};
	
	/// <summary>
	/// Mutable per-achievement state. m_bAchieved starts false, is overwritten from Steam in
	/// OnUserStatsReceived, and is set by UnlockAchievement so that Update skips the entry.
	/// </summary>
	private class Achievement_t
	{
		public Achievement m_eAchievementID;
		public string m_strName;
		public string m_strDescription;
		public bool m_bAchieved;
		
		/// <summary>
		/// Creates an Achievement. You must also mirror the data provided here in https://partner.steamgames.com/apps/achievements/yourappid
		/// </summary>
		/// <param name="achievement">The "API Name Progress Stat" used to uniquely identify the achievement.</param>
		/// <param name="name">The "Display Name" that will be shown to players in game and on the Steam Community.</param>
		/// <param name="desc">The "Description" that will be shown to players in game and on the Steam Community.</param>
		public Achievement_t(Achievement achievementID, string name, string desc)
		{
			m_eAchievementID = achievementID;
			m_strName = name;
			m_strDescription = desc;
			m_bAchieved = false;
		}
	}
	
	/// <summary>
	/// Limits deserialization in LoadScores to List&lt;ScoreEntry&gt;, ScoreEntry, ScoreEntry[]
	/// (the list's internal array) and int[]. Any other type named in the stream throws
	/// SerializationException, which escapes LoadScores after its finally block has closed the
	/// file.
	/// </summary>
	private sealed class ScoreEntryBinder : SerializationBinder
	{
		public override System.Type BindToType(string assemblyName, string typeName)
		{
			// An unresolvable name gives null, which matches none of the allowed types and so also
			// reaches the throw.
			System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
			if (type == typeof(List<ScoreEntry>) || type == typeof(ScoreEntry) || type == typeof(ScoreEntry[]) || type == typeof(int[]))
				return type;
			throw new SerializationException("Unexpected type in save file: " + typeName);
		}
	}
	
	private void Awake()
	{
		me = this;
	}
	
	
	/// <summary>
	/// Does nothing without Steam, so the callbacks stay unregistered and Update returns early.
	/// Resetting both flags forces a fresh stats request and blocks evaluation until new stats
	/// arrive.
	/// </summary>
	private void OnEnable()
	{
		//Run steam??
		if (!SteamManager.Initialized)
			return;


		// Kept for comparison with m_nGameID in every stats callback, so that callbacks carrying
		// another app's ID are ignored.
		m_GameID = new Steamworks.CGameID(Steamworks.SteamUtils.GetAppID());

		m_UserStatsReceived = Steamworks.Callback<Steamworks.UserStatsReceived_t>.Create(OnUserStatsReceived);
		m_UserStatsStored = Steamworks.Callback<Steamworks.UserStatsStored_t>.Create(OnUserStatsStored);
		m_UserAchievementStored = Steamworks.Callback<Steamworks.UserAchievementStored_t>.Create(OnAchievementStored);
		m_GameOverlayActivated = Steamworks.Callback<Steamworks.GameOverlayActivated_t>.Create(OnGameOverlayActivated);
		
		m_bRequestedStats = false;
		m_bStatsValid = false;
	}
	
	/// <summary>
	/// Only index 0 is read or written. The list starts empty, so LoadScores must add or load an
	/// entry before SaveScores runs, otherwise highScores[0] throws.
	/// </summary>
	public System.Collections.Generic.List<ScoreEntry> highScores = new System.Collections.Generic.List<ScoreEntry> ();
	
	/// <summary>
	/// LoadScores runs only when Steam is initialized, so without Steam, highScores stays empty and
	/// PlayerPrefs are not restored from the file.
	/// </summary>
	void Start(){
		if (SteamManager.Initialized){
			string name = Steamworks.SteamFriends.GetPersonaName();
			Debug.Log ("Steam friends name : " + name);
			LoadScores ();
		}
	}

	/// <summary>
	/// Runs three phases in order each frame: request stats until the request is accepted, evaluate
	/// achievements once stats are valid, then retry StoreStats while m_bStoreStats is set.
	/// </summary>
	private void Update()
	{
		if (!SteamManager.Initialized)
			return;
			
		// When RequestCurrentStats returns false, the flag stays false and the request is repeated
		// on the next frame.
		if (!m_bRequestedStats)
		{
			// Is Steam Loaded? if no, can't get stats, done
			if (!SteamManager.Initialized)
			{
				m_bRequestedStats = true;
				return;
			}
			
			// If yes, request our stats
			bool bSuccess = Steamworks.SteamUserStats.RequestCurrentStats();

			// This function should only return false if we weren't logged in, and we already checked that.
			// But handle it being false again anyway, just ask again later.
			m_bRequestedStats = bSuccess;
		}
		
		if (!m_bStatsValid)
			return;
			
		// Get info from sources
		
		// Evaluate achievements
		foreach (Achievement_t achievement in m_Achievements)
		{
			// Already-achieved entries are skipped, so SetAchievement is called at most once per
			// entry until OnUserStatsReceived reloads the flags.
			if (achievement.m_bAchieved)
				continue;
			
			switch(achievement.m_eAchievementID){
			case Achievement.ACH_WORLD1_TRAVELER:
				if (m_bLevel11Cleared) {
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_WORLD2_TRAVELER:
				if (m_bLevel24Cleared) {
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_WORLD3_TRAVELER:
				if (m_bLevel37Cleared) {
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_WORLD4_TRAVELER:
				if (m_bLevel50Cleared) {
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_WORLD5_TRAVELER:
				if (m_bLevel59Cleared) {
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_WORLD1_MASTER:
				// The world rabbit totals come from RabbitStatusChange. For example,
				// ACH_WORLD1_MASTER unlocks on the first evaluated frame after m_iWorld1RabbitNum
				// reaches 17 or more.
				if(m_iWorld1RabbitNum >= 17){
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_WORLD2_MASTER:
				if(m_iWorld2RabbitNum >= 15){
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_WORLD3_MASTER:
				if(m_iWorld3RabbitNum >= 21){
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_WORLD4_MASTER:
				if(m_iWorld4RabbitNum >= 13){
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_WORLD5_MASTER:
				if(m_iWorld5RabbitNum >= 8){
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_HAPPY_ENDING:
				if (m_bHappyEndingCleared) {
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_REAL_ENDING:
				if (m_bRealEndingCleared) {
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_REINCARNATION:
				if(m_iDeathNum >= 100){
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_ZOMBIE_KILLER:
				if (m_iZombieNum >= 100) {
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_ZOMBIE_HATER:
				if(m_bZombieKilledLevel0){
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_RABBIT_COLLECTOR:
				if (m_iRabbitNum >= 74) {
					UnlockAchievement(achievement);
				}
				break;
			case Achievement.ACH_HIDDEN_ROOMS:
				if (m_bLevel122538Cleared) {
					UnlockAchievement(achievement);
				}
				break;
			}
		}
		
		//Store stats in the Steam database if necessary
		if (m_bStoreStats)
		{
			// already set any achievements in UnlockAchievement

			// set stats
			bool bSuccess = Steamworks.SteamUserStats.StoreStats();
			
			// If this failed, we never sent anything to the server, try
			// again later.
			m_bStoreStats = !bSuccess;
		}
	}
	
	///////

	public void WorldClearStatusChange(int stageNum){
		// Maps a cleared stage number to a flag; unlisted stage numbers change nothing. For 12, 25
		// or 38, the hidden-rooms flag is set only if PlayerPrefs already holds 1 for all three of
		// "Level12Cleared", "Level25Cleared" and "Level38Cleared". The key for the stage just
		// cleared must therefore be written before this call.
		if(SteamManager.Initialized){
			if(stageNum == 11){
				m_bLevel11Cleared = true;
			}else if(stageNum == 24){
				m_bLevel24Cleared = true;
			}else if(stageNum == 37){
				m_bLevel37Cleared = true;
			}else if(stageNum == 50){
				m_bLevel50Cleared = true;
			}else if(stageNum == 59){
				m_bLevel59Cleared = true;
			}else if(stageNum == 51){
				m_bHappyEndingCleared = true;
			}else if(stageNum == 60){
				m_bRealEndingCleared = true;
			}else if(stageNum == 12 || stageNum == 25 || stageNum == 38){
				if(PlayerPrefs.GetInt("Level12Cleared",0) == 1 && PlayerPrefs.GetInt("Level25Cleared",0) == 1 && PlayerPrefs.GetInt("Level38Cleared",0) == 1){
					m_bLevel122538Cleared = true;
				}
			}
		}
	}

	/// <summary>
	/// worldNum is a 1-based index into Controller.me.WorldSceneMaxs. The world total sums
	/// "Level{n}RabbitCollected" with n = i plus an offset of 0, 13, 26, 39 or 52. For example,
	/// worldNum 2 with WorldSceneMaxs[1] = 3 sums Level13, Level14 and Level15. A worldNum of 0
	/// indexes -1 and throws.
	/// </summary>
	public void RabbitStatusChange(int worldNum){
		if(SteamManager.Initialized){
			int currentWorldRabbit = 0;
			for(int i = 0; i < Controller.me.WorldSceneMaxs[worldNum - 1]; i++){
				if(worldNum == 1){
					currentWorldRabbit += PlayerPrefs.GetInt ("Level" + i + "RabbitCollected", 0);
				}else if(worldNum == 2){
					currentWorldRabbit += PlayerPrefs.GetInt ("Level" + (i + 13) + "RabbitCollected", 0);
				}else if(worldNum == 3){
					currentWorldRabbit += PlayerPrefs.GetInt ("Level" + (i+26) + "RabbitCollected", 0);
				}else if(worldNum == 4){
					currentWorldRabbit += PlayerPrefs.GetInt ("Level" + (i+39) + "RabbitCollected", 0);
				}else if(worldNum == 5){
					currentWorldRabbit += PlayerPrefs.GetInt ("Level" + (i+52) + "RabbitCollected", 0);
				}
			}
			
			if(worldNum == 1){
				m_iWorld1RabbitNum = currentWorldRabbit;
			}else if(worldNum == 2){
				m_iWorld2RabbitNum = currentWorldRabbit;
			}else if(worldNum == 3){
				m_iWorld3RabbitNum = currentWorldRabbit;
			}else if(worldNum == 4){
				m_iWorld4RabbitNum = currentWorldRabbit;
			}else if(worldNum == 5){
				m_iWorld5RabbitNum = currentWorldRabbit;
			}
			
			// Also recomputes the overall total across keys Level0 to Level60, whatever the world.
			// ACH_RABBIT_COLLECTOR checks this total against 74.
			int allRabbitNum = 0;
			for(int i = 0; i < 61; i++){
				allRabbitNum += PlayerPrefs.GetInt("Level" + i + "RabbitCollected",0);
			}
			
			m_iRabbitNum = allRabbitNum;	
		}
	}
	
	/// <summary>
	/// The count is read from PlayerPrefs "ZombiesKilled", not incremented here, so that value must
	/// already include the new kill. Scene 0 additionally sets the flag for ACH_ZOMBIE_HATER.
	/// </summary>
	public void ZombieKillAccumulate(int Scene){
		if(SteamManager.Initialized){
			m_iZombieNum = PlayerPrefs.GetInt("ZombiesKilled",0);
			if(Scene == 0){
				m_bZombieKilledLevel0 = true;
			}
		}
	}
	
	/// <summary>
	/// Like ZombieKillAccumulate, this only reads "DeathNum" from PlayerPrefs. ACH_REINCARNATION
	/// checks the result against 100.
	/// </summary>
	public void DeathAccumulate(){
		if(SteamManager.Initialized){
			m_iDeathNum = PlayerPrefs.GetInt ("DeathNum", 0);
		}
	}

	/// <summary>
	/// ResetAllStats(true) clears Steam stats and achievements. RequestCurrentStats then leads to
	/// OnUserStatsReceived, which reloads m_bAchieved. The in-memory progress fields are left as
	/// they are, so any condition already met unlocks again once the reloaded flags read false.
	/// SaveScores needs highScores[0] to exist.
	/// </summary>
	public void ResetAllAchivements(){
		if(SteamManager.Initialized){
			Steamworks.SteamUserStats.ResetAllStats (true);
			Steamworks.SteamUserStats.RequestCurrentStats ();
			SaveScores();
		}
	}

	//-----------------------------------------------------------------------------

	private void UnlockAchievement(Achievement_t achievement)
	{
		// Marked locally first so the next evaluation skips this entry. SetAchievement changes the
		// state only in the Steam client; it is uploaded when Update's StoreStats succeeds.
		achievement.m_bAchieved = true;
		
		Steamworks.SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());
		
		m_bStoreStats = true;
	}
	
	
	//-----------------------------------------------------------------------------
	// Purpose: We have stats data from Steam. It is authoritative, so update
	//			our data with those results now.
	//-----------------------------------------------------------------------------
	private void OnUserStatsReceived(Steamworks.UserStatsReceived_t pCallback)
	{
		// Steam sends this after RequestCurrentStats, and OnUserStatsStored also calls it directly
		// to resynchronize.
		if (!SteamManager.Initialized)
			return;
		
		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			// A failed result leaves m_bStatsValid false. Update does not request again unless
			// OnEnable reset m_bRequestedStats, so evaluation stays off.
			if (Steamworks.EResult.k_EResultOK == pCallback.m_eResult)
			{
				Debug.Log("Received stats and achievements from Steam\n");
				
				m_bStatsValid = true;
				
				// load achievements
				foreach (Achievement_t ach in m_Achievements)
				{
					// The out argument overwrites m_bAchieved even when the call returns false.
					// Only the name and description keep their previous values in that case.
					bool ret = Steamworks.SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out ach.m_bAchieved);
					if (ret)
					{
						ach.m_strName = Steamworks.SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "name");
						ach.m_strDescription = Steamworks.SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "desc");
						Debug.Log (ach.m_strName + " is " + ach.m_bAchieved);
					}
					else
					{
						Debug.LogWarning("SteamUserStats.GetAchievement failed for Achievement " + ach.m_eAchievementID + "\nIs it registered in the Steam Partner site?");
					}
				}

			}
			else
			{
				Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: Our stats data was stored!
	//-----------------------------------------------------------------------------
	private void OnUserStatsStored(Steamworks.UserStatsStored_t pCallback)
	{
		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			if (Steamworks.EResult.k_EResultOK == pCallback.m_eResult)
			{
				Debug.Log("StoreStats - success");
			}
			else if (Steamworks.EResult.k_EResultInvalidParam == pCallback.m_eResult)
			{
				// One or more stats we set broke a constraint. They've been reverted,
				// and we should re-iterate the values now to keep in sync.
				Debug.Log("StoreStats - some failed to validate");
				// Fake up a callback here so that we re-load the values.
				Steamworks.UserStatsReceived_t callback = new Steamworks.UserStatsReceived_t();
				// The synthetic callback carries k_EResultOK and this game's ID, so it passes both
				// checks in OnUserStatsReceived and reloads every achieved flag from Steam.
				callback.m_eResult = Steamworks.EResult.k_EResultOK;
				callback.m_nGameID = (ulong)m_GameID;
				OnUserStatsReceived(callback);
			}
			else
			{
				Debug.Log("StoreStats - failed, " + pCallback.m_eResult);
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: An achievement was stored
	//-----------------------------------------------------------------------------
	private void OnAchievementStored(Steamworks.UserAchievementStored_t pCallback)
	{
		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			// A zero m_nMaxProgress marks a completed unlock rather than a progress notification.
			if (0 == pCallback.m_nMaxProgress)
			{
				Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!");
			}
			else
			{
				Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: Display whether the Steam Overlay is active or not
	//-----------------------------------------------------------------------------
	private void OnGameOverlayActivated(Steamworks.GameOverlayActivated_t pCallback)
	{
		if (pCallback.m_bActive != 0)
		{
			Debug.Log("Steam Overlay has been activated");
		}
		else
		{
			Debug.Log("Steam Overlay has been closed");
		}
	}

	
	
//////////////////////////////////////////////////////////////////////////
//
//                       Saving and loading
//
//////////////////////////////////////////////////////////////////////////

	public void SaveScores()
	{
		// Copies PlayerPrefs for levels 0–60 into highScores[0], so its arrays must hold at least
		// 61 entries. GetInt without a default yields 0 for a missing key.
		for(int i = 0; i < 61; i++){
			highScores [0].LevelICleared [i] = PlayerPrefs.GetInt ("Level" + i + "Cleared");
			highScores [0].LevelIRabbitCollected [i] = PlayerPrefs.GetInt ("Level" + i + "RabbitCollected");
			highScores [0].LevelITimeConsumed [i] = PlayerPrefs.GetInt ("Level" + i + "TimeConsumed");
			Debug.Log ("Level" + i + " - RabbitNum : " + highScores [0].LevelIRabbitCollected [i] + " and Time : " + highScores [0].LevelITimeConsumed [i]+ "and Cleared : " + highScores [0].LevelICleared [i]);
		}
		highScores [0].DeathNum = PlayerPrefs.GetInt ("DeathNum");
		highScores [0].ZombiesKilled = PlayerPrefs.GetInt ("ZombiesKilled");
		Debug.Log ("ZombiesKilled : " + highScores [0].ZombiesKilled + "DeathNum : " + highScores [0].DeathNum);
		
		BinaryFormatter bf = new BinaryFormatter ();
		// A relative path, resolved against the process working directory. File.Create overwrites
		// any existing file, and the whole list is written, not just entry 0.
		FileStream file = File.Create ("mainResources.dat");
		bf.Serialize (file, highScores);
		file.Close ();
		
		Debug.Log ("Saved file : mainResources.dat");
	}
	
	public void LoadScores()
	{
		// When the file exists it wins over PlayerPrefs: the loaded values are written back
		// through PlayerPrefsElite. The entry at index 0 must have arrays of at least 61 entries,
		// or the loop throws IndexOutOfRangeException.
		if (File.Exists ("mainResources.dat")) {
			Debug.Log ("Found file : mainResources.dat");
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new ScoreEntryBinder ();
			FileStream file = File.Open ("mainResources.dat", FileMode.Open);
			// Replaces the whole list; the file is closed even if deserialization throws.
			try {
				highScores = (System.Collections.Generic.List<ScoreEntry>)bf.Deserialize (file);			
			} finally {
				file.Close ();
			}
			for (int i =0; i<61; i++) {
				PlayerPrefsElite.SetInt ("Level" + i + "Cleared", highScores [0].LevelICleared [i]);
				PlayerPrefsElite.SetInt ("Level" + i + "RabbitCollected", highScores [0].LevelIRabbitCollected [i]);
				PlayerPrefsElite.SetInt ("Level" + i + "TimeConsumed", highScores [0].LevelITimeConsumed [i]);
				Debug.Log ("Level" + i + " - RabbitNum : " + highScores [0].LevelIRabbitCollected [i] + " and Time : " + highScores [0].LevelITimeConsumed [i]+ " and Cleared : " + highScores [0].LevelICleared [i]);
			}
			PlayerPrefsElite.SetInt ("DeathNum", highScores [0].DeathNum);
			PlayerPrefsElite.SetInt ("ZombiesKilled", highScores [0].ZombiesKilled);
			Debug.Log ("ZombiesKilled : " + highScores [0].ZombiesKilled + "DeathNum : " + highScores [0].DeathNum);
		}else {
			// A missing "FirstRun" key reads as 0, so all PlayerPrefs are wiped only when there is
			// neither a save file nor a FirstRun flag. The two audio keys are then seeded.
			if (PlayerPrefs.GetInt ("FirstRun") == 0) {
				PlayerPrefs.DeleteAll ();
				PlayerPrefs.SetInt ("FirstRun", 1);
				// Initial values for the audio set to 5.
				PlayerPrefs.SetInt ("IsMusicOn", 5);
				PlayerPrefs.SetInt ("IsSFXOn", 5);
			}
			Debug.Log ("There's no mainResources.dat file. HighScore list added");
			
			int[] savedLevelICleared = new int[61];
			int[] savedLevelIRabbitCollected = new int[61];
			int[] savedLevelITimeConsumed = new int[61];			
			
			for(int i = 0; i < 61; i++){
				savedLevelICleared[i] = PlayerPrefs.GetInt ("Level" + i + "Cleared",0);
				savedLevelIRabbitCollected[i] = PlayerPrefs.GetInt ("Level" + i + "RabbitCollected",0);
				savedLevelITimeConsumed[i] = PlayerPrefs.GetInt ("Level" + i + "TimeConsumed",0);
			}
			
			// Add appends rather than replaces, so repeated calls without a file grow the list,
			// and only index 0 is ever used. No file is written here; SaveScores must be called
			// for that.
			highScores.Add(new ScoreEntry(){LevelICleared = savedLevelICleared, LevelIRabbitCollected = savedLevelIRabbitCollected, LevelITimeConsumed = savedLevelITimeConsumed,
				DeathNum = PlayerPrefs.GetInt ("DeathNum"), ZombiesKilled = PlayerPrefs.GetInt ("ZombiesKilled")});
			
			for(int i = 0; i < 61; i++){
				Debug.Log ("Level" + i + " - RabbitNum : " + highScores [0].LevelIRabbitCollected [i] + " and Time : " + highScores [0].LevelITimeConsumed [i]+ "and Cleared : " + highScores [0].LevelICleared [i]);
			}
			Debug.Log ("ZombiesKilled : " + highScores [0].ZombiesKilled + "DeathNum : " + highScores [0].DeathNum);
		}
	}

}
