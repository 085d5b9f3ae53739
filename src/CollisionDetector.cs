using UnityEngine;

public class CollisionDetector : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Debug.Log("Collider is available");
			// Passes this object's tag as the effect key.
			Controller.me.FadeIn(tag);// 이펙트
		}
	}


	void OnTriggerExit(Collider other)
	{

		if (other.gameObject.tag == "Player")
		{
			Controller.me.FadeOut(tag);
			// The effect fades out once on player exit, then the zone stops reacting.
			GetComponent<Collider>().enabled = false;
		}
	}

}
