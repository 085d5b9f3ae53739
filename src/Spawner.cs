using UnityEngine;

/// <summary>
/// On the objects named Spawner + Num: ColliderForZombie sends Spawn.
/// </summary>
public class Spawner : MonoBehaviour
{
	public GameObject ZombiePrefab;

	void Spawn()
	{
		Instantiate(ZombiePrefab, transform.position, Quaternion.identity);
	}
}
