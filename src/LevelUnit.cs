/*
 * Turns one level-select button into a locked, current or cleared level. It takes the level number
 * from the GameObject's name and compares it with the stored unlocked level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelUnit : MonoBehaviour
{

    private int currentLevel;
    private int unitNum;


    private Button unitButton;
    private Text unitText;

    Sprite unitSprite;

    // Start is called before the first frame update
    void Start()
    {

        currentLevel = GameControl.getIntance.getLevel();

        unitText = transform.Find("Text").GetComponent<Text>();
        unitText.text = transform.name;
        unitText.raycastTarget = false;


        // int.Parse throws if the object's name is not a plain integer, so every level button must
        // be named by its number.
        unitNum = int.Parse(unitText.text);

        unitButton = GetComponent<Button>();
        unitButton.onClick.AddListener(GO);

        SwitchSprite();
    }

    void SwitchSprite()
    {
        // Example: with level 5 stored, button 6 is locked, with its text hidden and its Button
        // disabled so GO never runs; button 5 gets the current sprite, and buttons 1 to 4 the
        // cleared one.
        if (unitNum > currentLevel)
        {
            unitSprite = Resources.Load("Choose/tu_27", typeof(Sprite)) as Sprite;

            unitText.enabled = false;

            unitButton.enabled = false;

        }
        else if (unitNum == currentLevel)
        {
            unitSprite = Resources.Load("Choose/tu_10", typeof(Sprite)) as Sprite;
          
        }
        else
        {
            unitSprite = Resources.Load("Choose/tu_8", typeof(Sprite)) as Sprite;
            
        }

        unitButton.GetComponent<Image>().overrideSprite = unitSprite;
    }



    void GO()
    {
        GameControl.getIntance.setClickLevel(unitNum);
        GameControl.getIntance.setGameMode(GameMode.gameplaying);
        SceneManager.LoadScene("OOPS");

    }
}
