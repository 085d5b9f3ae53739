/*
 * Lets a Player-tagged object inside the trigger press the Pipe button to turn m_collider off for
 * one second, then back on.
 */
using UnityEngine;
using System.Collections;

public class Pipe : MonoBehaviour {
    public Collider m_collider;
    bool fallingIsOn;
    bool isHeClose;



	void Start () {
	
	}
	
	
	void Update () {

        if (Input.GetButtonDown("Pipe")) {

            if (isHeClose)
            {
                StartCoroutine("MakeHimFall");
            }
        }
	}

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Entering during a drop does not mark the player close, though an earlier isHeClose
            // stays set until exit.
            if (!fallingIsOn)
            {
                isHeClose = true;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            isHeClose = false;
        }
    }

    IEnumerator MakeHimFall()
    {
        fallingIsOn = true;
        m_collider.enabled = false;
        yield return new WaitForSeconds(1f);
        m_collider.enabled = true;
        fallingIsOn = false;
    }
}
