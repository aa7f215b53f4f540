/*
 * Main menu buttons. The sound button flips the flag on the shared soundControl, saves it under
 * the music PlayerPrefs key and swaps the button sprite. Play loads the level chooser and quit
 * exits. On start the sprite is matched to the current flag, and a network notice is shown when
 * the device reports no connection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Mainmenu : MonoBehaviour
{

    public Button soundButton;
    public GameObject networkView;
	
	void Start ()
    {
        Sprite soundSprite;
        // A true flag means sounds are enabled and maps to tu_29; false maps to tu_28.
        if (soundControl.getInstance().backgroundMusicTurnOff)
        {
            soundSprite = Resources.Load("Mainmenu/tu_29", typeof(Sprite)) as Sprite;
        }
        else
        {
            soundSprite = Resources.Load("Mainmenu/tu_28", typeof(Sprite)) as Sprite;
        }
        soundButton.GetComponent<Image>().overrideSprite = soundSprite;

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            networkView.SetActive(true);
        }
    }

    public void quitGame()
    {
        Application.Quit();
    }

    public void Play()
    {
        SceneManager.LoadScene("ChooseLevel");
    }

    public void SwitchSprite()
    {
        soundControl.getInstance().backgroundMusicTurnOff = !soundControl.getInstance().backgroundMusicTurnOff;
        if (soundControl.getInstance().backgroundMusicTurnOff)
        {
             // Stored as 1 for on and 0 for off, matching how soundControl.Start reads the key
             // back when it starts.
             PlayerPrefs.SetInt("music", 1);
        }
        else
        {
             PlayerPrefs.SetInt("music", 0);
        }
        Sprite soundSprite;
        if (soundControl.getInstance().backgroundMusicTurnOff)
        {
            soundSprite = Resources.Load("Mainmenu/tu_29", typeof(Sprite)) as Sprite;
        }
        else
        {
            soundSprite = Resources.Load("Mainmenu/tu_28", typeof(Sprite)) as Sprite;
        }
        soundButton.GetComponent<Image>().overrideSprite = soundSprite;

    }

    public void Info()
    {
        print("info~~~");
    }

    public void NoAds()
    {
        print("noAds~~~");
    }

    public void Follow()
    {
        print("follow~~~");
    }

    public void Rate()
    {
        print("rate~~~");
    }

}
