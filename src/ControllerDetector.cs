using UnityEngine;

/// <summary>
/// Tells whether a game pad is plugged in.
/// </summary>
public class ControllerDetector : MonoBehaviour
{
	public static ControllerDetector me;

	[HideInInspector]
	public bool ControllerConnected;

	void Awake()
	{
		me = this;
		Check();
	}

	void Update()
	{
		Check();
	}

	void Check()
	{
		ControllerConnected = false;
		foreach (string name in Input.GetJoystickNames())
		{
			if (!string.IsNullOrEmpty(name))
			{
				ControllerConnected = true;
			}
		}
	}
}
