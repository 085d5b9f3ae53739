// Stand-in for Steamworks.NET's SteamUserStats: this app's achievements as Steam's servers keep them
// (for the life of the process). Requests and stores answer through the callback queue.
using System.Collections.Generic;

namespace Steamworks {

	public static class SteamUserStats {

		class Achievement {
			public string name;
			public string desc;
			public bool achieved;
		}

		static readonly Dictionary<string, Achievement> s_achievements = new Dictionary<string, Achievement>();
		static readonly List<string> s_unstored = new List<string>();

		static SteamUserStats() {
			for (int w = 1; w <= 5; w++) {
				Register("ACH_WORLD" + w + "_TRAVELER", "World " + w + " Traveler", "Clear world " + w + ".");
				Register("ACH_WORLD" + w + "_MASTER", "World " + w + " Master", "Collect every rabbit in world " + w + ".");
			}
			Register("ACH_HAPPY_ENDING", "Happy Ending", "See the happy ending.");
			Register("ACH_REAL_ENDING", "Real Ending", "See the real ending.");
			Register("ACH_REINCARNATION", "Reincarnation", "Die 100 times.");
			Register("ACH_ZOMBIE_KILLER", "Zombie Killer", "Kill 100 zombies.");
			Register("ACH_ZOMBIE_HATER", "Zombie Hater", "Kill a zombie in the first level.");
			Register("ACH_RABBIT_COLLECTOR", "Rabbit Collector", "Collect all 74 rabbits.");
			Register("ACH_HIDDEN_ROOMS", "Hidden Rooms", "Clear the three hidden rooms.");
		}

		static void Register(string apiName, string name, string desc) {
			s_achievements[apiName] = new Achievement { name = name, desc = desc };
		}

		static ulong GameID {
			get { return (ulong)new CGameID(SteamUtils.GetAppID()); }
		}

		/// <summary>Asks for the user's stats; UserStatsReceived_t (OK) follows.</summary>
		public static bool RequestCurrentStats() {
			// This stub queues an OK result on every call, with no check of the user or the
			// connection; Steam's own request can fail or come back with an error result.
			SteamAPI.Post(new UserStatsReceived_t { m_nGameID = GameID, m_eResult = EResult.k_EResultOK });
			return true;
		}

		/// <summary>False for an achievement this app doesn't register.</summary>
		public static bool GetAchievement(string pchName, out bool pbAchieved) {
			Achievement ach;
			if (!s_achievements.TryGetValue(pchName, out ach)) {
				pbAchieved = false;
				return false;
			}
			pbAchieved = ach.achieved;
			return true;
		}

		/// <summary>"name" or "desc" of the achievement; "" otherwise.</summary>
		public static string GetAchievementDisplayAttribute(string pchName, string pchKey) {
			Achievement ach;
			if (!s_achievements.TryGetValue(pchName, out ach))
				return "";
			if (pchKey == "name")
				return ach.name;
			if (pchKey == "desc")
				return ach.desc;
			// A "hidden" key gives "" in this stub, while Steam answers it with "0" or "1".
			return "";
		}

		public static bool SetAchievement(string pchName) {
			Achievement ach;
			if (!s_achievements.TryGetValue(pchName, out ach))
				return false;
			if (!ach.achieved) {
				ach.achieved = true;
				s_unstored.Add(pchName);
			}
			return true;
		}

		/// <summary>Sends what was set: UserStatsStored_t (OK) and a UserAchievementStored_t per newly set achievement follow.</summary>
		public static bool StoreStats() {
			SteamAPI.Post(new UserStatsStored_t { m_nGameID = GameID, m_eResult = EResult.k_EResultOK });
			foreach (string name in s_unstored)
				SteamAPI.Post(new UserAchievementStored_t { m_nGameID = GameID, m_rgchAchievementName = name, m_nCurProgress = 0, m_nMaxProgress = 0 });
			s_unstored.Clear();
			return true;
		}

		public static bool ResetAllStats(bool bAchievementsToo) {
			if (bAchievementsToo) {
				foreach (Achievement ach in s_achievements.Values)
					ach.achieved = false;
				s_unstored.Clear();
			}
			return true;
		}
	}
}
