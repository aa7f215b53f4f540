/*
 * Holds the sound effects and one shared on/off flag. Start restores the flag from PlayerPrefs and
 * publishes the instance through getInstance. It also gives each clip its own non-looping
 * AudioSource on this object, so effects can overlap. Every play method checks the flag before
 * playing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class soundControl : MonoBehaviour {

    public AudioClip chaqiu;
    public AudioClip successClip;
    public AudioClip loseClip;
    public AudioClip colliderClip;
    public AudioClip btnClickClip;

    AudioSource chaqiuSource;
    AudioSource successSource;
    AudioSource loseSource;
    AudioSource colliderSource;
    AudioSource btnClickSource;

    /// <summary>
    /// Set only in Start, so getInstance returns null until this component has started.
    /// </summary>
    public static soundControl m_soundCountrol;

    /// <summary>
    /// True means effects play.
    /// </summary>
    public bool backgroundMusicTurnOff=true;

  
	void Start () {

        // GetInt returns 0 for a missing key, so on first launch the flag becomes false and sounds
        // stay off until toggled.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            backgroundMusicTurnOff = false;
        }
        else
        {
            backgroundMusicTurnOff = true;
        }



        m_soundCountrol = this;

        chaqiuSource = gameObject.AddComponent<AudioSource>();
        chaqiuSource.clip = chaqiu;
        // Volumes differ per clip; the lose sound is quietest at 0.3.
        chaqiuSource.volume = 0.6f;
        chaqiuSource.loop = false;

        successSource = gameObject.AddComponent<AudioSource>();
        successSource.clip = successClip;
        successSource.volume = 0.7f;
        successSource.loop = false;

        loseSource = gameObject.AddComponent<AudioSource>();
        loseSource.clip = loseClip;
        loseSource.volume = 0.3f;
        loseSource.loop = false;

        colliderSource = gameObject.AddComponent<AudioSource>();
        colliderSource.clip = colliderClip;
        colliderSource.volume = 0.6f;
        colliderSource.loop = false;

        
        btnClickSource = gameObject.AddComponent<AudioSource>();
        btnClickSource.clip = btnClickClip;
        btnClickSource.volume = 0.6f;
        btnClickSource.loop = false;
	}

    public void playBtnClick()
    {
        if (backgroundMusicTurnOff)
        {
            btnClickSource.Play();
        }
    }


    /// <summary>
    /// These only change the flag; they start or stop no AudioSource.
    /// </summary>
    public void playBackground()
    {
        backgroundMusicTurnOff = true;
    }

    public void pauseBackground()
    {
        backgroundMusicTurnOff = false;
    }


    public void playCollider()
    {
        if (backgroundMusicTurnOff)
        {
            colliderSource.Play();
        }
    }
    public void playChaqiu()
    {
        if (backgroundMusicTurnOff)
        {
            chaqiuSource.Play();
        }

    }
    public void playSuccess()
    {
        if (backgroundMusicTurnOff)
        {
            successSource.Play();
        }

    }

    public void playLose()
    {
        if (backgroundMusicTurnOff)
        {
            loseSource.Play();
        }

    }

    public static soundControl getInstance()
    {
        return m_soundCountrol;
    }


}
