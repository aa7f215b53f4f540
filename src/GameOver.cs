/*
 * Builds the result screen from GameControl's win flag and clicked level, loads the matching
 * sprites, and routes its buttons to the home, level-select or OOPS scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{

    private bool isGameWin;
    public Text levelNum;

    public Image next;
    public Image result;

    public Button theVideo;

    Sprite nextSprite, resultSprite;

    // Start is called before the first frame update
    void Start()
    {



        // A win on the newest unlocked level unlocks the next one here.
        isGameWin = GameControl.getIntance. isGameSuccess;

        levelNum.text = GameControl.getIntance.clckLevel.ToString();

        if (isGameWin)
        {
            theVideo.gameObject.SetActive(false);
            int level = GameControl.getIntance.getLevel();
            // Example: clearing level 3 with 5 stored keeps 5, while clearing level 5 stores 6.
            // The Max stops replays of old levels from lowering progress.
            GameControl.getIntance.setLevel(Mathf.Max(level, GameControl.getIntance.clckLevel + 1));///////////self setLevelFinish


            nextSprite = Resources.Load("Over/tu_14", typeof(Sprite)) as Sprite;
            

            resultSprite = Resources.Load("Over/tu_15", typeof(Sprite)) as Sprite;
           

        }
        else
        {
            // The video offer appears only when the lost level is the newest unlocked one and
            // below 126, because the reward advances the stored level by one.
            if (GameControl.getIntance.getLevel() == GameControl.getIntance.clckLevel && GameControl.getIntance.clckLevel < 126)
            {
                theVideo.gameObject.SetActive(true);
            }
            else
            {
                theVideo.gameObject.SetActive(false);
            }

            nextSprite = Resources.Load("Over/tu_16", typeof(Sprite)) as Sprite;
          

            resultSprite = Resources.Load("Over/tu_17", typeof(Sprite)) as Sprite;
           
            
        }

        next.overrideSprite = nextSprite;
        result.overrideSprite = resultSprite;

    }




    public void Home()
    {
        SceneManager.LoadScene("MainSreen");
    }

    public void ChooseLevel()
    {
        SceneManager.LoadScene("ChooseLevel");
    }


    public void Next()
    {


        if (isGameWin)//下一关
        {
            // After a win this opens the newest unlocked level, not the clicked level plus one:
            // clearing level 3 with 5 stored goes to level 5.
            GameControl.getIntance.clckLevel = GameControl.getIntance.getLevel();
            GameControl.getIntance.setGameMode(GameMode.gameplaying);
            SceneManager.LoadScene("OOPS");
        }
        else
        {
            //重玩
            GameControl.getIntance.setGameMode(GameMode.gameplaying);
            SceneManager.LoadScene("OOPS");
        }
    }

    public void Video()
    {
        // The reward from this chain arrives through VideoCompletedSuccess, which loads the next
        // level itself.
        ADControl._getinstance.showVideo();
    }
}
