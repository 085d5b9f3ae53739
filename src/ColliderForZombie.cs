/*
 * On the player's first 2D trigger contact, this disables itself and, after a short random delay,
 * tells a numbered spawner to spawn.
 */
using UnityEngine;
using System.Collections;

public class ColliderForZombie : MonoBehaviour
{
	
	public int Num;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			GetComponent<Collider2D>().enabled = false;
			StartCoroutine("SpawnDelay");
		}
	}

	IEnumerator SpawnDelay()
	{
		// Integer Random.Range excludes 10, so the delay ranges from 0.1 to 0.9 s.
		yield return new WaitForSeconds(Random.Range(1, 10) * 0.1f);

		GameObject.Find("Spawner" + Num).SendMessage("Spawn");

	}
}
