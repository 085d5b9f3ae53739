using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every text the game shows, by id, in the current language, read from Resources/Texts.txt
/// (id TAB English TAB Korean, one line each).
/// </summary>
public class AllTextController : MonoBehaviour
{
	public static AllTextController instance;

	Dictionary<int, string[]> texts = new Dictionary<int, string[]>();

	void Awake()
	{
		instance = this;
		I2.Loc.LocalizationManager.CurrentLanguage = PlayerPrefs.GetString("RETSNOMLanguage", "English");
		foreach (string line in Resources.Load<TextAsset>("Texts").text.Split('\n'))
		{
			string[] cols = line.TrimEnd('\r').Split('\t');
			if (cols.Length == 3)
			{
				texts[int.Parse(cols[0])] = new string[] { cols[1].Replace("\\n", "\n"), cols[2].Replace("\\n", "\n") };
			}
		}
	}

	public string TextControl(int id)
	{
		return texts[id][I2.Loc.LocalizationManager.CurrentLanguage == "Korean" ? 1 : 0];
	}
}
