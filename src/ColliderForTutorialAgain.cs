/*
 * Moves the player to the fixed point (20, 2, 0) when it enters this trigger.
 */
using UnityEngine;

public class ColliderForTutorialAgain : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlatformerController.me.transform.position = new Vector3(20f, 2f, 0);
		}
	}
}
