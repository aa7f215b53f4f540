/*
 * Shows a quit confirmation panel on Escape; yes exits the app and no hides the panel again.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {

    public GameObject quitGameView;
	
	void Start () {
		
	}
	
	
	void Update () {

     
		if(Input.GetKeyDown(KeyCode.Escape)&&!quitGameView.active){
            quitGameView.SetActive(true);
        }
	}

    public void btn_yes(){
        Application.Quit();
    }

    public void btn_no() {
        quitGameView.SetActive(false);
    }
}
