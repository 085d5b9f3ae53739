using UnityEngine;
using System.Collections;

/// <summary>
/// Follows the player (or a scene's target while a looking flag is set), eases the view size,
/// fades the background per world and dims the view for the menu.
/// </summary>
public class CameraFollowPlayer : MonoBehaviour
{
	public static CameraFollowPlayer me;

	public Transform OldMan, OldMan2, Room, Machine;
	public GameObject Black;
	// Index = world number 1..5; 0 unused.
	public Color[] WorldColors;
	public float NormalSize = 5f;
	const float smoothing = 3f;

	[HideInInspector]
	public bool lookingOldMan, lookingOldMan2, lookingRoom, lookingMachine;

	Camera cam;
	Transform player;
	bool following = true;
	float size;

	void Awake()
	{
		me = this;
		cam = GetComponent<Camera>();
		size = NormalSize;
	}

	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void LateUpdate()
	{
		Transform target = null;
		if (lookingOldMan) target = OldMan;
		else if (lookingOldMan2) target = OldMan2;
		else if (lookingRoom) target = Room;
		else if (lookingMachine) target = Machine;
		else if (following) target = player;

		float t = Mathf.Clamp01(smoothing * Time.deltaTime);
		if (target != null)
		{
			Vector3 goal = new Vector3(target.position.x, target.position.y, transform.position.z);
			transform.position = Vector3.Lerp(transform.position, goal, t);
		}
		cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, size, t);
	}

	public void CameraForHead()
	{
		size = 12f;
	}

	public void CameraForHead24()
	{
		size = 24f;
	}

	public void CameraForHead36()
	{
		size = 36f;
	}

	public void CameraForHead48()
	{
		size = 48f;
	}

	public void CameraForHeadBack()
	{
		size = NormalSize;
		following = true;
	}

	// Leaves the camera where it is.
	public void CameraForIdle()
	{
		following = false;
	}

	public void BGColorFade(int world)
	{
		StopCoroutine("FadeBG");
		StartCoroutine("FadeBG", world);
	}

	IEnumerator FadeBG(int world)
	{
		Color from = cam.backgroundColor;
		for (float t = 0f; t < 1f; t += Time.deltaTime)
		{
			cam.backgroundColor = Color.Lerp(from, WorldColors[world], t);
			yield return null;
		}
		cam.backgroundColor = WorldColors[world];
	}

	// NGUI tweens run in real time, so these work while paused.
	public void BlackAlphaForPause(bool on)
	{
		TweenAlpha.Begin(Black, 0.5f, on ? 0.5f : 0f);
	}

	public void BlackAlphaForPauseToSceneChange()
	{
		TweenAlpha.Begin(Black, 0.5f, 1f);
	}
}
