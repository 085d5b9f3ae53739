using UnityEngine;

/// <summary>
/// The loading animation, kept through scene loads like LoadingScreen: shown while a level loads.
/// </summary>
public class LoadingAni : MonoBehaviour
{
	public static LoadingAni me;

	public Sprite Ani;

	void Awake()
	{
		// Only the first instance is kept.
		if (me)
		{
			Destroy(gameObject);
			return;
		}

		me = this;
		SpriteRenderer sr = gameObject.AddComponent<SpriteRenderer>();
		sr.enabled = false;
		sr.sprite = Ani;
		sr.sortingLayerName = "UI";
		sr.sortingOrder = 1001;
		DontDestroyOnLoad(this);
	}

	public static void showAni()
	{
		if (!me)
			return;

		me.GetComponent<SpriteRenderer>().enabled = true;
	}

	void Update()
	{
		if (!Application.isLoadingLevel)
		{
			GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}
