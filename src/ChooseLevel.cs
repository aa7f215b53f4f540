using UnityEngine;
using UnityEngine.SceneManagement;

public class ChooseLevel : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {

    }


    /// <summary>
    /// Goes back to the main menu scene.
    /// </summary>
    public void Back()
    {
        SceneManager.LoadScene("MainSreen");
    }

}
