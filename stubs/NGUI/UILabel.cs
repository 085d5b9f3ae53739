// Stand-in for NGUI's UILabel: a text widget holding its text, colour and alpha. Nothing is drawn;
// the tweens and the typewriter change these values and tests read them back.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text = "";
	public Color color = Color.white;

	/// <summary>The colour's alpha, 0 to 1.</summary>
	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}
