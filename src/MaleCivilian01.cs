/*
 * A male civilian that also owns level-wide state. Its Start sets the static countpeople to the
 * civilians needed for the level (2, 4, 5, 6 or 8 by scene name) and freezes time until
 * ButtonsScripts' control choice restarts it. Male and female deaths both decrement that counter.
 * When it reaches 0, levelComp switches to the level-complete camera, and 5 seconds later
 * levelCompleted saves progress, shows the panel and freezes the game. The static flags
 * completeads and isLevel_complete keep completion to one run and tell the main menu to open level
 * selection.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MaleCivilian01 : MonoBehaviour
{

    [HideInInspector]
    public bool isHitLion;

    private bool israyHit;

    public Animation anim1;  //maleanim
    public bool death;

    public Transform lion;
    public float dist;
    public float maxdist;

    public float move = .06f;

    public float moveRun = 0.1f;

    public MoveScripts lionAttackObj;
    public GameObject bloodEffect;
    public GameObject BloodImage;
    public GameObject hidescreenButtons;
    public GameObject joystickScript;
    public GameObject hidepauseBTN;

    /// <summary>
    /// Shared by every MaleCivilian01 so that only the first levelComp call schedules
    /// levelCompleted; each Start sets it back to true.
    /// </summary>
    static bool completeads;
    /// <summary>
    /// The remaining count for the whole level, read and decremented by both MaleCivilian01 and
    /// FemaleCivilians.
    /// </summary>
    public static int countpeople;
    public Text counttext;
    public Text counttext2;

    public GameObject levelComplete;
    bool once;
    public static bool destroyCivilian;

    public GameObject mainCamra;
    public GameObject levelCompleteCamra;
    public GameObject hidepauseBtn;
    public GameObject MainCameraAudioSource;
    public AudioClip maleScreemingSound;

    /// <summary>
    /// Cleared in each level's Start and set by levelCompleted; ButtonsScripts.Start in mainMenu
    /// reads it.
    /// </summary>
    public static bool isLevel_complete;

    public static MaleCivilian01 instancemale = null;

    void Start()
    {

        isLevel_complete = false;

        // Scene names not listed here leave countpeople at its previous value.
        if (Application.loadedLevelName == "AngryLionLevel01")
        {
            countpeople = 2;
        }

        if (Application.loadedLevelName == "AngryLionLevel02")
        {
            countpeople = 4;
        }

        if (Application.loadedLevelName == "AngryLionLevel03")
        {
            countpeople = 5;
        }

        if (Application.loadedLevelName == "AngryLionLevel04")
        {
            countpeople = 6;
        }

        if (Application.loadedLevelName == "AngryLionLevel05")
        {
            countpeople = 8;
        }

        // The level starts frozen; ButtonsScripts.joystick or buttonsplay set timeScale back to 1.
        Time.timeScale = 0;

        instancemale = this;
        anim1 = GetComponent<Animation>();
        isHitLion = false;
        destroyCivilian = false;

        death = false;
        completeads = true;
        setCountText();
    }

    // Update is called once per frame
    void Update()
    {
        // When the count reaches 0 or below, levelComp is scheduled every frame; completeads in
        // levelComp, shared by all civilians, makes levelCompleted run only once per level.
        if (Application.loadedLevelName == "AngryLionLevel01" && countpeople <= 0)
        {
            Invoke("levelComp", 2);
        }

        if (Application.loadedLevelName == "AngryLionLevel02" && countpeople <= 0)
        {
            Invoke("levelComp", 2);
        }

        if (Application.loadedLevelName == "AngryLionLevel03" && countpeople <= 0)
        {
            Invoke("levelComp", 2);
        }

        if (Application.loadedLevelName == "AngryLionLevel04" && countpeople <= 0)
        {
            Invoke("levelComp", 2);
        }

        if (Application.loadedLevelName == "AngryLionLevel05" && countpeople <= 0)
        {
            Invoke("levelComp", 2);
        }


        DistFunc();
    }

    public void OnTriggerEnter(Collider other)
    {


        // Same timed sequence as FemaleCivilians: the cry plays on the main camera audio source
        // unless "Sound" is "Off".
        if (other.GetComponent<Collider>().tag == "lionTag")
        {
            Instantiate(bloodEffect, transform.position, Quaternion.identity);
            if (PlayerPrefs.GetString("Sound") != "Off")
            {
                MainCameraAudioSource.GetComponent<AudioSource>().PlayOneShot(maleScreemingSound);
            }

            Invoke("animDeathFunc", .2f);
            Invoke("showBloodImage", 1.1f);
            gameObject.tag = "Untagged";



            death = true;

            // once keeps the repeated trigger entries during the 1.2 seconds before the collider
            // is disabled from decrementing countpeople twice.
            if (!once)
            {
                countpeople--;
                setCountText();
                once = true;
            }

            gameObject.GetComponent<SWS.splineMove>().Stop();
            Invoke("disable_collider", 1.2f);
        }

    }

    void disable_collider()
    {
        GetComponent<BoxCollider>().enabled = false;
    }

    public void DistFunc()
    {

        if (!checkIfDead())
        {

            if (checkForRun())
            {
                getRun();
            }
            else
            {
                getWalk();
            }


        }
    }

    public void animDeathFunc()
    {

        anim1.CrossFade("maleDeath01");
    }

    public void showBloodImage()
    {
        BloodImage.SetActive(true);
    }

    void raycast_()
    {
        // The ray has no length limit; it sets israyHit from the first collider hit, and if
        // nothing is hit the flag keeps its previous value.
        RaycastHit hit;
        Vector3 fwd = transform.TransformDirection(Vector3.forward) * 15;
        if (Physics.Raycast(transform.position, fwd, out hit))
        {
            if (hit.collider.gameObject.tag == "lionTag")
            {
                israyHit = true;
            }
            else
            {
                israyHit = false;
            }
        }
    }

    //function to getwalk and getrun
    public void getRun()
    {
        anim1.CrossFade("maleRun");
    }
    public void getWalk()
    {
        anim1.CrossFade("maleWalk");
    }

    //check death status
    public bool checkIfDead()
    {

        return death;
    }

    public bool checkForRun()
    {
        // Uses the dist field as the run radius; within it the civilian runs, and while isHitLion
        // is set it also reverses along its spline every frame.
        if (Vector3.Distance(gameObject.transform.position, lion.position) <= dist)
        {

            if (isHitLion)
            {
                gameObject.GetComponent<SWS.splineMove>().Reverse();
            }
            return (true);
        }

        return (false);
    }

    void setCountText()
    {
        counttext.text = " " + countpeople;
    }


    //This will Call once one level Completed
    public void levelCompleted()
    {
        // Marks completion for the main menu and sets "islevelCompletd" so the next Loading_levels
        // load takes the interstitial path.
        isLevel_complete = true;

        PlayerPrefs.SetInt("islevelCompletd", 1);
        PlayerPrefs.Save();


        // Progress only moves up: finishing level 2 sets "completed" to 2, but replaying level 1
        // when "completed" is already 3 leaves it at 3.
        if (Application.loadedLevelName == "AngryLionLevel01" && PlayerPrefs.GetInt("completed") < 1)
        {
            PlayerPrefs.SetInt("completed", 1);
        }
        else if (Application.loadedLevelName == "AngryLionLevel02" && PlayerPrefs.GetInt("completed") < 2)
        {
            PlayerPrefs.SetInt("completed", 2);

        }
        else if (Application.loadedLevelName == "AngryLionLevel03" && PlayerPrefs.GetInt("completed") < 3)
        {
            PlayerPrefs.SetInt("completed", 3);

        }
        else if (Application.loadedLevelName == "AngryLionLevel04" && PlayerPrefs.GetInt("completed") < 4)
        {
            PlayerPrefs.SetInt("completed", 4);

        }
        else if (Application.loadedLevelName == "AngryLionLevel05" && PlayerPrefs.GetInt("completed") < 5)
        {
            PlayerPrefs.SetInt("completed", 5);

        }

        levelComplete.SetActive(true);
        hidepauseBTN.SetActive(false);
        hidescreenButtons.SetActive(false);
        joystickScript.SetActive(false);
        // The time_scale call is scheduled 0.2 scaled seconds ahead, which is 1 real second at
        // scale 0.2; the game runs in slow motion until time_scale freezes it.
        Time.timeScale = .2f;
        Invoke("time_scale", 0.2f);
        GameObject.Find("LION").GetComponent<RadarSystem>().enabled = false;

        complete_ad();
        showAdmobBanner();


    }


    void time_scale()
    {

        Time.timeScale = 0;
    }

    /// <summary>
    /// Runs on every civilian whose Update schedules it; each call switches the cameras, but only
    /// the first, while completeads is true, schedules levelCompleted 5 seconds later.
    /// </summary>
    public void levelComp()
    {

        ButtonsScripts.timer = false;

        mainCamra.SetActive(false);
        levelCompleteCamra.SetActive(true);

        if (completeads)
        {
            Invoke("levelCompleted", 5f);
            completeads = false;
        }
    }


    /// <summary>
    /// Sets the static destroyCivilian right after requesting destruction; Destroy takes effect at
    /// the end of the frame.
    /// </summary>
    public void destroygameObject()
    {
        Destroy(gameObject);
        destroyCivilian = true;
    }


    #region AdsCalls


    public void showlargeNativeAd()
    {
    }
    /// <summary>
    /// Same AdsManager wrappers as in ButtonsScripts; levelCompleted uses complete_ad and
    /// showAdmobBanner.
    /// </summary>
    public void showAdmobBanner()
    {


        AdsManager.Instance.showBanner();

    }
    public void hideLargeNativeAd()
    {
    }
    public void hideAdmobBanner()
    {

        AdsManager.Instance.hideBanner();

    }

    void pause_ad()
    {
        AdsManager.Instance.Levelpaused();
    }

    void failed_ad()
    {

        AdsManager.Instance.levelfailed();

    }


    void complete_ad()
    {

        AdsManager.Instance.Levelcomplete();
    }
    #endregion
}
