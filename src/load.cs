/*
 * Fades the logo's material in over one second, resets its alpha to zero, then loads MainSreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class load : MonoBehaviour
{
    public GameObject GPLogo;
    
    void Start()
    {

			Tweener t = GPLogo.GetComponent<Image>().material.DOFade(1, 1).SetLoops(1, LoopType.Yoyo);
			
			t.onComplete = delegate ()
			{
				GPLogo.GetComponent<Image>().material.color = new Color(1f, 1f, 1f, 0);
				gotoUI();
			};

		
    }


    void gotoUI()
    {
        SceneManager.LoadScene("MainSreen");
    }

	
}
