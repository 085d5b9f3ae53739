using UnityEngine;
using System.Collections;

/// <summary>
/// Flipping state shared by the mirror scripts, and a real-time wait for coroutines that must run
/// while the game is paused.
/// </summary>
public class FlippingControl : MonoBehaviour
{
	public static FlippingControl me;

	public bool flippingEnabled = true;
	[HideInInspector]
	public bool PausedForFlip;
	[HideInInspector]
	public bool isItConcave;

	void Awake()
	{
		me = this;
	}

	public static class CoroutineUtil
	{
		// Counts Time.realtimeSinceStartup, so it ignores Time.timeScale.
		public static IEnumerator WaitForRealSeconds(float time)
		{
			float end = Time.realtimeSinceStartup + time;
			while (Time.realtimeSinceStartup < end)
			{
				yield return null;
			}
		}
	}
}
