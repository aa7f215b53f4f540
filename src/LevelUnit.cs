using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelUnit : MonoBehaviour
{

    private int currentLevel;
    private int unitNum;


    private Button unitButton;
    private Text unitText;

    Sprite getSp;

    // Start is called before the first frame update
    void Start()
    {

        // Unlocked level read once; buttons don't refresh if it changes while the screen is open.
        currentLevel = GameControl.getIntance.getLevel();

        unitText = transform.Find("Text").GetComponent<Text>();
        unitText.text = transform.name;
        unitText.raycastTarget = false;


        // The level number comes from the object name; a name that isn't a number makes int.Parse
        // throw.
        unitNum = int.Parse(transform.Find("Text").GetComponent<Text>().text);

        unitButton = GetComponent<Button>();
        unitButton.onClick.AddListener(GO);

        SwitchSprite();
    }

    void SwitchSprite()
    {
        // Higher levels are locked: their number is hidden and the button turned off.
        if (unitNum > currentLevel)
        {
            getSp = Resources.Load("Choose/tu_27", typeof(Sprite)) as Sprite;

            unitText.enabled = false;

            unitButton.GetComponent<Button>().enabled = false;

        }
        else if (unitNum == currentLevel)
        {
            getSp = Resources.Load("Choose/tu_10", typeof(Sprite)) as Sprite;
          
        }
        else
        {
            getSp = Resources.Load("Choose/tu_8", typeof(Sprite)) as Sprite;
            
        }

        unitButton.GetComponent<Image>().overrideSprite = getSp;
    }



    void GO()
    {
        GameControl.getIntance.setClickLevel(unitNum);
        GameControl.getIntance.setGameMode(GameMode.gameplaying);
        SceneManager.LoadScene("OOPS");

    }
}
