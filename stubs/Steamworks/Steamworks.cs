// Stand-in for Steamworks.NET's core types: the local Steam client's app and user, the callback
// queue (SteamAPI.RunCallbacks, Callback<T>), EResult and the callback structs SteamScript reads.
using System;
using System.Collections.Generic;

namespace Steamworks {

	public static class SteamAPI {

		static readonly List<Action> s_pending = new List<Action>();

		/// <summary>Starts the client with an empty callback queue.</summary>
		public static bool Init() {
			s_pending.Clear();
			return true;
		}

		/// <summary>Delivers every callback queued so far to the handlers registered for its type.</summary>
		public static void RunCallbacks() {
			Action[] due = s_pending.ToArray();
			s_pending.Clear();
			foreach (Action dispatch in due)
				dispatch();
		}

		internal static void Post<T>(T data) {
			s_pending.Add(() => Callback<T>.Dispatch(data));
		}
	}

	/// <summary>A handler for the callbacks of type T, registered by Create, dropped once the Callback is collected.</summary>
	public sealed class Callback<T> {

		public delegate void DispatchDelegate(T param);

		static readonly List<WeakReference<Callback<T>>> s_registered = new List<WeakReference<Callback<T>>>();
		readonly DispatchDelegate m_Func;

		Callback(DispatchDelegate func) {
			m_Func = func;
		}

		public static Callback<T> Create(DispatchDelegate func) {
			Callback<T> callback = new Callback<T>(func);
			s_registered.Add(new WeakReference<Callback<T>>(callback));
			return callback;
		}

		internal static void Dispatch(T param) {
			s_registered.RemoveAll(r => !r.TryGetTarget(out _));
			foreach (WeakReference<Callback<T>> reference in s_registered.ToArray()) {
				Callback<T> callback;
				if (!reference.TryGetTarget(out callback))
					continue;
				// A handler of a destroyed script gets nothing more.
				UnityEngine.Object owner = callback.m_Func.Target as UnityEngine.Object;
				if (!ReferenceEquals(owner, null) && owner == null)
					continue;
				callback.m_Func(param);
			}
		}
	}

	/// <summary>Declared only: no call result is requested.</summary>
	public sealed class CallResult<T> {
	}

	public struct AppId_t {
		public uint m_AppId;

		public AppId_t(uint value) {
			m_AppId = value;
		}
	}

	public struct CGameID {
		public ulong m_GameID;

		public CGameID(AppId_t nAppID) {
			m_GameID = nAppID.m_AppId;
		}

		public static explicit operator ulong(CGameID that) {
			return that.m_GameID;
		}
	}

	public static class SteamUtils {
		/// <summary>The stand-in's fixed app id.</summary>
		public static AppId_t GetAppID() {
			return new AppId_t(480);
		}
	}

	public static class SteamFriends {
		public static string GetPersonaName() {
			return Environment.UserName;
		}
	}

	public enum EResult {
		k_EResultOK = 1,
		k_EResultFail = 2,
		k_EResultInvalidParam = 8
	}

	public struct UserStatsReceived_t {
		public ulong m_nGameID;
		public EResult m_eResult;
	}

	public struct UserStatsStored_t {
		public ulong m_nGameID;
		public EResult m_eResult;
	}

	public struct UserAchievementStored_t {
		public ulong m_nGameID;
		public string m_rgchAchievementName;
		public uint m_nCurProgress;
		public uint m_nMaxProgress;
	}

	public struct GameOverlayActivated_t {
		public byte m_bActive;
	}

	public struct NumberOfCurrentPlayers_t {
	}
}
