/*
 * Sets the shared game mode to MainMenu on start, and to gameplaying before loading the OOPS
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainUI : MonoBehaviour
{
	void Start () {

        GameControl.getIntance.setGameMode(GameMode.MainMenu);
       
	}
	
    public void loadScene()
    {
        GameControl.getIntance.setGameMode(GameMode.gameplaying);
        SceneManager.LoadScene("OOPS");
    }

  
}
