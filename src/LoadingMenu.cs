/*
 * Splash loader: the bar grows by 0.005 per frame, about 200 frames from empty, and mainMenu loads
 * once it reaches 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class LoadingMenu : MonoBehaviour
{
    public Image loadingbar;
    bool ad_once = true;

    void Start()
    {
        Time.timeScale = 1;
    }
    void Update()
    {

        if (loadingbar.fillAmount != 1)
        {



            loadingbar.fillAmount += 0.005f;

        }

        else
        {
            Application.LoadLevel("mainMenu");
        }

    }


}
