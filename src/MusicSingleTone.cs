/*
 * Keeps one background music player alive across scene loads, and picks, plays, loops and fades
 * its tracks by Controller.me.SceneNum. Update reapplies the saved music volume each frame unless
 * a fade owns the volume. Outside the ending, it also starts the next track from GetMusicInt when
 * the current clip finishes. PlayBGMOfLevels starts level music and cancels fades in progress.
 * StopBGM and StopBGMSurely fade to silence with iTween and raise isStopping and
 * isControllingVolume, so Update neither restarts the track nor undoes the fade.
 */
using UnityEngine;
using System.Collections;

public class MusicSingleTone : MonoBehaviour
{
    public static MusicSingleTone me;
    public AudioClip[] MusicClips;
    public bool IsThisDEMO = false;
    [HideInInspector]
    public int WorldNum = 1;
    [HideInInspector]
    public bool FromStages;
    [HideInInspector]
    public int StageNum;

    [HideInInspector]
    public bool isPlayingBGM;
    /// <summary>
    /// Index into MusicClips of the current track. GetMusicInt reads it to choose the next one in a
    /// level rotation.
    /// </summary>
    int indexOfBGM;
    private int volume = 5;
    private bool isStopping = false;
    private bool isControllingVolume = false;
    [HideInInspector]
    public bool IsItEnding = false;


    void Awake()
    {
        // A second copy arriving with a later scene destroys itself, so the first instance and its
        // playing clip survive.
        if (me != null && me != this)
        {
            Destroy(gameObject);
            return;
        }

        me = this;

        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        if (!isControllingVolume)
        {
            ControlVolume();
        }
        WorldNum = PlayerPrefs.GetInt("LastWorld", 1);
    }

    void ControlMusicLength()
    {
        // The source stops on its own when a non-looping clip ends. isPlayingBGM and !isStopping
        // tell that apart from a deliberate stop or a fade.
        if (!GetComponent<AudioSource>().isPlaying && isPlayingBGM && !isStopping)
        {
            GetComponent<AudioSource>().Stop();
            isPlayingBGM = false;
            indexOfBGM = GetMusicInt();
            GetComponent<AudioSource>().clip = MusicClips[indexOfBGM];
            GetComponent<AudioSource>().Play();
            isPlayingBGM = true;
            Debug.Log("BGM play again " + indexOfBGM);
        }
    }

    public IEnumerator PlayBGMOfLevels()
    {
        // Runs when nothing is playing or a stop fade is under way. Clearing isControllingVolume
        // and stopping iTween lets Update restore the saved volume that the fade was lowering.
        if (!isPlayingBGM || (isPlayingBGM && isStopping))
        {
            StopCoroutine("StopBGM");
            StopCoroutine("StopBGMSurely");
            iTween.Stop(gameObject);
            isControllingVolume = false;
            GetComponent<AudioSource>().Stop();
            isPlayingBGM = false;
            isStopping = false;
            indexOfBGM = GetMusicInt();
            GetComponent<AudioSource>().clip = MusicClips[indexOfBGM];
            // In these scenes the clip is loaded but not played, which leaves isPlayingBGM false,
            // so ControlMusicLength stays idle there.
            if ((Controller.me.SceneNum != 1000) &&
                (Controller.me.SceneNum != 0) && (Controller.me.SceneNum != 13) && (Controller.me.SceneNum != 26)
                 && (Controller.me.SceneNum != 39) && (Controller.me.SceneNum != 52))
            {
                GetComponent<AudioSource>().Play();
                isPlayingBGM = true;
            }
        }
        else
        {
            // This is the method's only yield, which makes it an iterator for StartCoroutine. When
            // the first branch runs, the coroutine ends in the same frame.
            yield return new WaitForSeconds(0f);
        }
    }

    public void PlayBGMWithIndex(int i)
    {
        if (isPlayingBGM)
        {
            GetComponent<AudioSource>().Stop();
        }
        indexOfBGM = i;
        GetComponent<AudioSource>().clip = MusicClips[indexOfBGM];
        GetComponent<AudioSource>().Play();
        isPlayingBGM = true;
    }

    public IEnumerator StopBGM()
    {
        isStopping = true;
        isControllingVolume = true;
        // Only these scenes fade out over 3 s and stop. Elsewhere the flags are just cleared after
        // a zero-second wait and the music keeps playing.
        if ((Controller.me.SceneNum == 100) || (Controller.me.SceneNum == 0) || (Controller.me.SceneNum == 11)
            || (Controller.me.SceneNum == 12) || (Controller.me.SceneNum == 24) || (Controller.me.SceneNum == 25)
            || (Controller.me.SceneNum == 37) || (Controller.me.SceneNum == 38) ||
            (Controller.me.SceneNum == 50) || (Controller.me.SceneNum == 512) || (Controller.me.SceneNum == 59)
            || (Controller.me.SceneNum == 60))
        {
            iTween.AudioTo(gameObject, iTween.Hash("time", 3f, "volume", 0f));
            yield return new WaitForSeconds(3f);
            isPlayingBGM = false;
            GetComponent<AudioSource>().Stop();
        }
        else
        {
            yield return new WaitForSeconds(0f);
        }

        isControllingVolume = false;
        isStopping = false;
    }

    /// <summary>
    /// Fades out over t seconds in any scene. For example, t = 2 drops the volume to 0 in 2 s and
    /// then stops the source.
    /// </summary>
    public IEnumerator StopBGMSurely(float t)
    {
        Debug.Log("Stoping Music in " + t + "seconds.");
        isStopping = true;
        isControllingVolume = true;
        iTween.AudioTo(gameObject, iTween.Hash("time", t, "volume", 0f));
        yield return new WaitForSeconds(t);
        isPlayingBGM = false;
        isStopping = false;
        GetComponent<AudioSource>().Stop();
        isControllingVolume = false;
    }

    void Update()
    {

        if (!isControllingVolume)
        {
            ControlVolume();
        }

        if (!IsItEnding)
        {
            ControlMusicLength();
        }
    }

    public static MusicSingleTone GetInstance()
    {

        return me;
    }

    int GetMusicInt()
    {
        int musicIndex = 0;

        // Scenes 100 or 101 give 1, scenes 51, 511 or 512 give 12, scene 0 gives 2, and unmatched
        // scenes give 0. Callers index MusicClips with the result, so it needs at least 13 clips.
        if (Controller.me.SceneNum == 101 || Controller.me.SceneNum == 100)
        {
            musicIndex = 1;
        }else if (Controller.me.SceneNum == 51 || Controller.me.SceneNum == 511 || Controller.me.SceneNum == 512)
        {
            musicIndex = 12;
        }
        if (Controller.me.SceneNum == 0)
        {
            musicIndex = 2;
        }
        // Each level range rotates through three tracks, moving from the current index to the next
        // and wrapping. For example, scene 5 playing track 4 gives 5, then 3. Any other current
        // index starts the rotation at its first track.
        if (Controller.me.SceneNum >= 1 && Controller.me.SceneNum <= 12)
        {
            if (indexOfBGM == 3)
            {
                musicIndex = 4;
            }
            else if (indexOfBGM == 4)
            {
                musicIndex = 5;
            }
            else if (indexOfBGM == 5)
            {
                musicIndex = 3;
            }
            else
            {
                musicIndex = 3;
            }
        }
        if (Controller.me.SceneNum >= 13 && Controller.me.SceneNum <= 25)
        {
            if (indexOfBGM == 6)
            {
                musicIndex = 7;
            }
            else if (indexOfBGM == 7)
            {
                musicIndex = 8;
            }
            else if (indexOfBGM == 8)
            {
                musicIndex = 6;
            }
            else
            {
                musicIndex = 6;
            }
        }

        if (Controller.me.SceneNum >= 26 && Controller.me.SceneNum <= 38)
        {
            if (indexOfBGM == 9)
            {
                musicIndex = 10;
            }
            else if (indexOfBGM == 10)
            {
                musicIndex = 11;
            }
            else if (indexOfBGM == 11)
            {
                musicIndex = 9;
            }
            else
            {
                musicIndex = 9;
            }
        }

        if (Controller.me.SceneNum >= 39 && Controller.me.SceneNum <= 50)
        {
            if (indexOfBGM == 6)
            {
                musicIndex = 7;
            }
            else if (indexOfBGM == 7)
            {
                musicIndex = 8;
            }
            else if (indexOfBGM == 8)
            {
                musicIndex = 6;
            }
            else
            {
                musicIndex = 6;
            }
        }

        if (Controller.me.SceneNum >= 52 && Controller.me.SceneNum <= 59)
        {
            if (indexOfBGM == 3)
            {
                musicIndex = 4;
            }
            else if (indexOfBGM == 4)
            {
                musicIndex = 5;
            }
            else if (indexOfBGM == 5)
            {
                musicIndex = 3;
            }
            else
            {
                musicIndex = 3;
            }
        }
        return musicIndex;
    }

    void ControlVolume()
    {
        // The stored setting is scaled by 0.2, so 5 gives volume 1.0 and 3 gives 0.6. Track 2 is
        // further scaled by 0.7 and track 13 by 0.5.
        int storedVolume = PlayerPrefs.GetInt("IsMusicOn", 5);
        if (indexOfBGM == 2)
        {
            GetComponent<AudioSource>().volume = storedVolume * 0.2f * 0.7f;
        }
        else if (indexOfBGM == 13)
        {
            GetComponent<AudioSource>().volume = storedVolume * 0.2f * 0.5f;
        }
        else
        {
            GetComponent<AudioSource>().volume = storedVolume * 0.2f;
        }
        volume = storedVolume;
    }
}
