/*
 * Keeps one full-screen sprite overlay alive across scene loads and lets any code show or hide it
 * through static calls. The first instance to wake becomes the shared static instance, adds a
 * hidden SpriteRenderer drawn on the "UI" sorting layer at order 1000, and is kept on load; any
 * later copy destroys itself. showAniWithTips can swap in a tip sprite before showing it, and
 * Update turns the overlay off on every frame when no level is loading.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {
    public Sprite LS;
    public Sprite LS1;
    public Sprite LS2;
    public Sprite LS3;
    public Sprite LS4;

    static LoadingScreen instance;

    void Awake() {
        // A copy, such as one from reloading the scene that holds this object, is removed; hide()
        // then acts on the first instance's renderer, not this one.
        if (instance) {
            Destroy(gameObject);
            hide();
            return;
        }

        instance = this;
        gameObject.AddComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<SpriteRenderer>().sprite = LS;
        gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UI";
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1000;
        DontDestroyOnLoad(this);
    }

    void Start() {
        Cursor.visible = false;
    }

    public static void show() {
        if (!InstanceExists())
            return;

        instance.gameObject.GetComponent<SpriteRenderer>().enabled = true;
    }

    public static void showAniWithTips() {
        if (!InstanceExists())
            return;

        // The int overload of Random.Range excludes its maximum, so randomNum is 0 to 3 and picks
        // LS2, LS1, LS3 or LS4; in any other language the sprite already set is kept.
        int randomNum = Random.Range(0, 4);
        Debug.Log("Random number is : " + randomNum);
        if (I2.Loc.LocalizationManager.CurrentLanguage == "English") {
            if (randomNum == 0) {
                instance.gameObject.GetComponent<SpriteRenderer>().sprite = instance.LS2;
            }

            else if (randomNum == 1) {
                instance.gameObject.GetComponent<SpriteRenderer>().sprite = instance.LS1;

            }

            else if (randomNum == 2) {
                instance.gameObject.GetComponent<SpriteRenderer>().sprite = instance.LS3;

            }
            else if (randomNum == 3) {
                instance.gameObject.GetComponent<SpriteRenderer>().sprite = instance.LS4;

            }

            else {
                instance.gameObject.GetComponent<SpriteRenderer>().sprite = instance.LS;
            }
        }

        instance.gameObject.GetComponent<SpriteRenderer>().enabled = true;

    }

    public static void hide() {
        if (!InstanceExists())
            return;

        instance.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }

    static bool InstanceExists() {
        if (!instance)
            return false;

        return true;
    }

    void Update() {
        // show() therefore lasts only while Application.isLoadingLevel is true; the first frame
        // after a load ends hides the overlay.
        if (!Application.isLoadingLevel) {
            hide();
        }
    }
}
