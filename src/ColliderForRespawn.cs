using UnityEngine;

public class ColliderForRespawn : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// The player is respawned, and enemies that fall in are sent Die.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Controller.me.Respawn(0);
		}

		if (other.gameObject.tag == "Enemy")
		{
			other.gameObject.SendMessage("Die");
		}
	}
}
