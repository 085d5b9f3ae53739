/*
 * Reacts to the player depending on the scene. In scene 0 its own tag goes to the controller's
 * FadeIn on entry and FadeOut on exit. In scene 512 it fades the credit picked by Num to full
 * alpha over 0.5 s on entry and back to zero on exit.
 */
using UnityEngine;

public class CollisionDetectorForTitle : MonoBehaviour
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
	/// Only the values 1, 2 and 3 pick a credit; any other value does nothing in scene 512.
	/// </summary>
	public int Num;

	public GameObject Credit1;
	public GameObject Credit2;
	public GameObject Credit3;


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Debug.Log("Collider is available");
			

			
			if (Controller.me.SceneNum == 0)
			{
				Controller.me.FadeIn(tag);// 이펙트
				
			}
			else if (Controller.me.SceneNum == 512)
			{

				if (Num == 1)
				{
					TweenAlpha.Begin(Credit1, 0.5f, 1f);
				}
				else if (Num == 2)
				{
					TweenAlpha.Begin(Credit2, 0.5f, 1f);
				}
				else if (Num == 3)
				{
					TweenAlpha.Begin(Credit3, 0.5f, 1f);
				}



			}
		}
	}

	
	void OnTriggerExit(Collider other)
	{
		
		if (other.gameObject.tag == "Player")
		{
			if (Controller.me.SceneNum == 0)
			{
				Controller.me.FadeOut(tag);// 이펙트
				
			}
			else if (Controller.me.SceneNum == 512)
			{

				if (Num == 1)
				{
					TweenAlpha.Begin(Credit1, 0.5f, 0f);
				}
				else if (Num == 2)
				{
					TweenAlpha.Begin(Credit2, 0.5f, 0f);
				}
				else if (Num == 3)
				{
					TweenAlpha.Begin(Credit3, 0.5f, 0f);
				}

			}
		}
	}
}
