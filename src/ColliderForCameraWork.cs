/*
 * Switches the camera mode when an object tagged Player enters or leaves this trigger. The action
 * depends on the current Controller.me.SceneNum and, in scenes 26, 39 and 52, on the Number set on
 * this object. In scene 13 and in those three scenes, the matching branch disables the collider on
 * entry, so the trigger fires once. In scene 11 the collider stays enabled through entry and is
 * disabled on exit, after the camera is sent back with CameraForHeadBack.
 */
using UnityEngine;

public class ColliderForCameraWork : MonoBehaviour 
{
	
	/// <summary>
	/// Chooses the action this trigger performs in scenes 26, 39 and 52: 0 to 3 in scene 26 and 0
	/// to 2 in the other two. Any other value matches no branch, so entering does nothing and the
	/// collider stays enabled.
	/// </summary>
	public int Number;
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
		    // Scene 11 leaves the collider enabled here so that OnTriggerExit still fires and
		    // returns the camera.
		    if (Controller.me.SceneNum == 11)
		    {
			    CameraFollowPlayer.me.CameraForHead();
            }
            
            if (Controller.me.SceneNum == 13)
		    {
                GetComponent<Collider>().enabled = false;
			    CameraFollowPlayer.me.CameraForIdle();
            }
            
            if (Controller.me.SceneNum == 26)
            {
                if (Number == 0)
                {
                    GetComponent<Collider>().enabled = false;
			        CameraFollowPlayer.me.CameraForIdle();
                }
                
                else if (Number == 1)
                {
                    GetComponent<Collider>().enabled = false;
                    CameraFollowPlayer.me.CameraForHead24();
                }
                
                else if (Number == 2)
                {
                    GetComponent<Collider>().enabled = false;
                    CameraFollowPlayer.me.CameraForHeadBack();
                }
                else if (Number == 3)
                {
                    GetComponent<Collider>().enabled = false;
                    // In this case the trigger fades a mirror through TutorialNotFollowingHim
                    // instead of changing the camera.
                    TutorialNotFollowingHim.me.FadeOutMirror2();
                }
            }
            if (Controller.me.SceneNum == 39)
            {
                if (Number == 0)
                {
                    GetComponent<Collider>().enabled = false;
			        CameraFollowPlayer.me.CameraForIdle();
                }
                
                else if (Number == 1)
                {
                    GetComponent<Collider>().enabled = false;
                    CameraFollowPlayer.me.CameraForHead36();
                }
                
                else if (Number == 2)
                {
                    GetComponent<Collider>().enabled = false;
                    CameraFollowPlayer.me.CameraForHeadBack();
                }
            }
            
            if (Controller.me.SceneNum == 52)
            {
                if (Number == 0)
                {
                    GetComponent<Collider>().enabled = false;
			        CameraFollowPlayer.me.CameraForIdle();
                }
                
                else if (Number == 1)
                {
                    GetComponent<Collider>().enabled = false;
                    CameraFollowPlayer.me.CameraForHead48();
                }
                
                else if (Number == 2)
                {
                    GetComponent<Collider>().enabled = false;
                    CameraFollowPlayer.me.CameraForHeadBack();
                }
            }
		}
		
	}
	
	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
		    if (Controller.me.SceneNum == 11)
		    {
			    CameraFollowPlayer.me.CameraForHeadBack();
                GetComponent<Collider>().enabled = false;
            }
		}
	}
	
}
