/*
 * Shows a loading bar before entering a level and places interstitial ads around the load. When
 * the previous level was completed ("islevelCompletd" is 1), a slower coroutine shows an
 * interstitial partway through; otherwise a plain fill runs. Separately, the first Load_level of
 * the app run also shows an interstitial after 1 second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Loading_levels : MonoBehaviour
{

    public Slider loading_slider;


    string level_name;

    /// <summary>
    /// Static, so the one-time interstitial fires only on the first Load_level of the app run, not
    /// once per scene.
    /// </summary>
    public static bool isAdOnce = true;


    public void Load_level(string level_)
    {

        level_name = level_;
        // The flag is consumed here and saved, so only the first load after each level completion
        // takes the ad path.
        if (PlayerPrefs.GetInt("islevelCompletd") == 1)
        {

            PlayerPrefs.SetInt("islevelCompletd", 0);

            PlayerPrefs.Save();
            StartCoroutine("loading");


        }
        else
        {
            StartCoroutine("loading_withoutAd");
        }




        if (isAdOnce)
        {
            isAdOnce = false;
            Invoke("show_interstitial", 1f);
        }

    }



    /// <summary>
    /// Each yield waits about one frame. The bar rises 0.008 per frame to about 0.304 (38 steps),
    /// the interstitial is shown, then it rises 0.006 per frame to 1 (about 116 more steps) before
    /// the level loads.
    /// </summary>
    IEnumerator loading()
    {


        float i = 0.0f;

        while (i <= 0.3f)
        {
            i += 0.008f;

            if (loading_slider)
            {

                loading_slider.value = i;

            }

            yield return new WaitForSeconds(0f);

        }

        show_interstitial();

        while (i < 1f)
        {
            i += 0.006f;

            if (loading_slider)
            {

                loading_slider.value = i;

            }

            yield return new WaitForSeconds(0f);
        }

        Application.LoadLevel(level_name);



    }

    /// <summary>
    /// Rises 0.01 per frame, about 100 frames, then loads the level without an ad.
    /// </summary>
    IEnumerator loading_withoutAd()
    {


        float i = 0.0f;

        while (i < 1f)
        {
            i += 0.01f;

            if (loading_slider)
            {

                loading_slider.value = i;

            }

            yield return new WaitForSeconds(0f);

        }

        Application.LoadLevel(level_name);



    }

    void show_interstitial()
    {

        AdsManager.Instance.ShowInterstitail();


    }



}
