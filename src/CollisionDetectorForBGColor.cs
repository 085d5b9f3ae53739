/*
 * When the player enters, the camera fades the background toward WorldNum.
 */
using UnityEngine;

public class CollisionDetectorForBGColor : MonoBehaviour
{
	
	public int WorldNum;

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			CameraFollowPlayer.me.BGColorFade(WorldNum);
		}
	}


}
