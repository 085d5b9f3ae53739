/*
 * Shows the sprite only while ColliderOfPad is enabled, rechecked every frame.
 */
using UnityEngine;

public class PadUnderLine : MonoBehaviour
{
    public Collider ColliderOfPad;


    void Start()
    {

    }

    void Update()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = ColliderOfPad.enabled;
    }
}
