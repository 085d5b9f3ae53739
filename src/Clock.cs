using UnityEngine;

/// <summary>
/// Counts the level's play time while running.
/// </summary>
public class Clock : MonoBehaviour
{
	public static Clock me;

	float time;
	bool running = true;

	void Awake()
	{
		me = this;
	}

	void Update()
	{
		if (running)
		{
			time += Time.deltaTime;
		}
	}

	public void StopTimer()
	{
		running = false;
	}

	public void ResumeTimer()
	{
		running = true;
	}

	// Whole seconds.
	public int GetTimer()
	{
		return (int)time;
	}
}
