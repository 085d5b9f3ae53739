/*
 * Holds two text objects and a black overlay; Start and Update are empty.
 */
using UnityEngine;


public class FallingControl : MonoBehaviour {
	public GameObject Text1, Text2, Black;

	void Start () {

		
	}

	void Update () {

	}
}
