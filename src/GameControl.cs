/*
 * Holds shared game state in one instance kept across scene loads: game mode, win flag, clicked
 * level and a canvas reference. The highest unlocked level lives in PlayerPrefs under LEVELID and
 * defaults to 1.
 */
using UnityEngine;

public  class GameControl : MonoBehaviour
{
    public static GameControl getIntance;

    private GameObject CanvasGameObject;

    private GameMode _gamemode;

    [HideInInspector]
    public bool isGameSuccess  ;

    //First  Get Level
    public int clckLevel = 1;

    [HideInInspector]
    public int gameoverCount;


    private void Awake()
    {
        getIntance = this;

        DontDestroyOnLoad(this.gameObject);
    }

    public void setCanvas(GameObject g)
    {
        CanvasGameObject = g;
    }

    public GameObject getCanvas()
    {
        return CanvasGameObject;
    }

    public void setGameMode(GameMode gm)
    {
        _gamemode = gm;
    }
    public GameMode getGameMode()
    {
        return _gamemode;
    }


    public void setLevel(int id)
    {
        // Ids above 126 are ignored, so the stored level never exceeds 126.
        if (id<= 126)
        {
            PlayerPrefs.SetInt("LEVELID", id);
        }
        
    }
    public int getLevel()
    {
       return PlayerPrefs.GetInt("LEVELID", 1);
        
    }

    public void setClickLevel(int id)
    {
        clckLevel = id;
    }
}
