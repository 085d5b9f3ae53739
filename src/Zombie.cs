using UnityEngine;

/// <summary>
/// On the zombie prefab (tagged Enemy): ColliderForRespawn sends Die when it falls in.
/// </summary>
public class Zombie : MonoBehaviour
{
	void Die()
	{
		PlayerPrefsElite.SetInt("ZombiesKilled", PlayerPrefs.GetInt("ZombiesKilled", 0) + 1);
		SteamScript.me.ZombieKillAccumulate(Controller.me.SceneNum);
		Destroy(gameObject);
	}
}
