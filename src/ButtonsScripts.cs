/*
 * Drives the main menu and the in-level HUD by switching panels on and off, and keeps the player's
 * settings in PlayerPrefs. Music and sound are stored as the strings "On"/"Off", the chosen
 * control scheme is stored as "btn", and unlocked levels are read from "completed". Start uses the
 * static MaleCivilian01.isLevel_complete flag to decide whether the main menu scene opens on the
 * level-selection panel or on the main panel. Pause and resume work through Time.timeScale. Ad
 * requests go through AdsManager.Instance, with banner, pause and quit calls placed at each panel
 * change.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ButtonsScripts : MonoBehaviour
{

    /// <summary>
    /// Set by the first Awake only; a later ButtonsScripts never replaces an instance that is
    /// already assigned.
    /// </summary>
    public static ButtonsScripts instance;
    public GameObject selectionpanel, bgGroundImage, movePanel;
    /// <summary>
    /// Index 0 is the button shown while the setting is off and index 1 while it is on; Start,
    /// sound() and music() always activate one and deactivate the other.
    /// </summary>
    public GameObject[] gameplaymusicButtons, SoundPlayButtons;
    public GameObject menumusic, gamePlaymusic;
    public GameObject levelPaused, levelFailed, levelComplete;
    public GameObject mainMenuPanel, quitPanel;

    public GameObject pausebtn;
    public GameObject selectionLevelpanel, lockIcon;
    public GameObject level1image;
    public GameObject level2image;
    public GameObject level2imagelock;
    public GameObject level3image;
    public GameObject level3imagelock;
    public GameObject level4image;
    public GameObject level4imagelock;
    public GameObject level5image;
    public GameObject level5imagelock;
    public GameObject joystickScript;

    /// <summary>
    /// Inspector switch: when true, Start opens the level-selection panel and shows the banner,
    /// then clears it.
    /// </summary>
    public bool menuopen;

    /// <summary>
    /// True from pauseGame until resume, so repeated pause presses schedule pauseAds only once.
    /// </summary>
    private bool pausedadsbool = false;

    public GameObject screenButtons;

    /// <summary>
    /// Set true once the player picks a control scheme; cleared by Start and by
    /// MaleCivilian01.levelComp when the level ends.
    /// </summary>
    public static bool timer;

    /// <summary>
    /// Optional loading overlay; when it is unassigned, the startlevel methods load the scene
    /// directly.
    /// </summary>
    public GameObject loading_levels_obj;


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        // Creates the key with 0 on first run, so Loading_levels.Load_level takes the no-ad path
        // until a level has been completed.
        if (!PlayerPrefs.HasKey("islevelCompletd"))
        {
            PlayerPrefs.SetInt("islevelCompletd", 0);
        }
    }


    void Start()
    {

        timer = false;
        pausedadsbool = false;

        // Time.timeScale carries over between scenes, and pauseAds and
        // MaleCivilian01.levelCompleted leave it at 0, so it is restored here.
        Time.timeScale = 1;

        // play() opens level selection, and setting isLevel_complete makes the main-menu check
        // below keep that panel open and then clear the flag.
        if (menuopen == true)
        {
            play();
            menuopen = false;
            MaleCivilian01.isLevel_complete = true;
            showAdmobBanner();

        }

        if (Application.loadedLevelName == "mainMenu")
        {


            // Set by menu() and MaleCivilian01.levelCompleted, so returning from a level lands on
            // level selection rather than the main panel.
            if (MaleCivilian01.isLevel_complete)
            {

                if (selectionLevelpanel)
                {
                    selectionLevelpanel.SetActive(true);
                }
                if (mainMenuPanel)
                {
                    mainMenuPanel.SetActive(false);
                }
                MaleCivilian01.isLevel_complete = false;
            }
            else
            {
                if (selectionLevelpanel)
                {
                    selectionLevelpanel.SetActive(false);
                }
                if (mainMenuPanel)
                {
                    mainMenuPanel.SetActive(true);
                }
            }

            // An empty string counts as "On", so music plays on first launch; any other stored
            // value leaves the volume and buttons as they are in the scene.
            if (PlayerPrefs.GetString("Music") == "Off")
            {
                menumusic.GetComponent<AudioSource>().volume = 0;
                gameplaymusicButtons[0].SetActive(true);
                gameplaymusicButtons[1].SetActive(false);
            }
            if ((PlayerPrefs.GetString("Music") == "On") || (PlayerPrefs.GetString("Music") == string.Empty))
            {
                menumusic.GetComponent<AudioSource>().volume = 1;
                gameplaymusicButtons[0].SetActive(false);
                gameplaymusicButtons[1].SetActive(true);
            }

        }
        else if (Application.loadedLevelName != "mainMenu")
        {
            if (PlayerPrefs.GetString("Music") == "Off")
            {
                gamePlaymusic.GetComponent<AudioSource>().volume = 0;
            }
            else if ((PlayerPrefs.GetString("Music") == "On") || (PlayerPrefs.GetString("Music") == string.Empty))
            {
                gamePlaymusic.GetComponent<AudioSource>().volume = 1;
            }

        }

        // Same mapping as music, but it only sets the button state; the civilians check "Sound"
        // themselves before playing their cries.
        if (Application.loadedLevelName == "mainMenu")
        {
            if (PlayerPrefs.GetString("Sound") == "Off")
            {
                SoundPlayButtons[1].SetActive(false);
                SoundPlayButtons[0].SetActive(true);
            }
            else if ((PlayerPrefs.GetString("Sound") == "On") || (PlayerPrefs.GetString("Sound") == string.Empty))
            {
                SoundPlayButtons[1].SetActive(true);
                SoundPlayButtons[0].SetActive(false);
            }
        }
    }

    void Update()
    {



        // Escape steps back one screen: main panel to quit panel, quit panel back to main,
        // selection back to main.
        if (Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevelName == "mainMenu")
        {
            // The quit panel opens only from the bare main panel, and it also hides every level
            // preview and lock image.
            if (mainMenuPanel.activeInHierarchy == true && quitPanel.activeInHierarchy == false && selectionLevelpanel.activeInHierarchy == false)
            {
                quitPanel.SetActive(true);
                mainMenuPanel.SetActive(false);
                level1image.SetActive(false);
                level2image.SetActive(false);
                level2imagelock.SetActive(false);
                level3image.SetActive(false);
                level3imagelock.SetActive(false);
                level4image.SetActive(false);
                level4imagelock.SetActive(false);
                level5image.SetActive(false);
                level5imagelock.SetActive(false);
                selectionLevelpanel.SetActive(false);
                // The quit ad is delayed 1 second after the panel opens; closing the panel with
                // Back shows it immediately instead.
                Invoke("quit_ad", 1);
                showAdmobBanner();

            }
            else if (quitPanel.activeInHierarchy == true)
            {
                // CancelInvoke drops the pending delayed quit_ad, so it is not shown a second time
                // after the direct call.
                quitPanel.SetActive(false);
                mainMenuPanel.SetActive(true);
                CancelInvoke("quit_ad");
                quit_ad();
                showAdmobBanner();
            }
            else if (selectionLevelpanel.activeInHierarchy == true)
            {
                // Back from level selection; no ad is requested on this path.
                mainMenuPanel.SetActive(true);
                selectionLevelpanel.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Stores 1 so resume knows to re-enable the joystick, and restores timeScale to 1 because
    /// MaleCivilian01.Start froze time to 0 while the choice was shown.
    /// </summary>
    public void joystick()
    {
        PlayerPrefs.SetInt("btn", 1);
        Time.timeScale = 1;
        selectionpanel.SetActive(false);
        joystickScript.SetActive(true);
        pausebtn.SetActive(true);
        timer = true;

    }
    /// <summary>
    /// Stores 2 and uses the on-screen move panel; resume then leaves the joystick off.
    /// </summary>
    public void buttonsplay()
    {
        PlayerPrefs.SetInt("btn", 2);
        movePanel.SetActive(true);
        Time.timeScale = 1;
        selectionpanel.SetActive(false);
        pausebtn.SetActive(true);
        timer = true;
    }
    /// <summary>
    /// The HUD hides at once, but the game keeps running for 2 seconds until pauseAds freezes it.
    /// Invoke counts scaled time, so this delay only elapses while timeScale is above 0.
    /// </summary>
    public void pauseGame()
    {

        if (pausedadsbool == false)
        {

            pausedadsbool = true;
            levelPaused.SetActive(true);
            screenButtons.SetActive(false);
            joystickScript.SetActive(false);
            pausebtn.SetActive(false);
            // The scene needs an active object named "LION" with a RadarSystem, because
            // GameObject.Find returns null otherwise and GetComponent would then throw.
            GameObject.Find("LION").GetComponent<RadarSystem>().enabled = false;
            Invoke("pauseAds", 2);
        }

    }

    /// <summary>
    /// Runs 2 seconds after pauseGame unless resume cancels it first; it freezes time and then
    /// requests the pause ad and the banner.
    /// </summary>
    public void pauseAds()
    {
        Time.timeScale = 0;
        pause_ad();
        showAdmobBanner();
    }

    public void restart()
    {
        // timeScale is restored before reloading the current scene by index, because it would
        // otherwise stay 0 from pause or level complete.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        levelPaused.SetActive(false);
        levelComplete.SetActive(false);
        levelFailed.SetActive(false);
        hideAdmobBanner();
    }
    /// <summary>
    /// Undoes pauseGame. Cancelling pauseAds means a resume within the 2-second window skips both
    /// the freeze and the ad, and clearing pausedadsbool lets the next pause work.
    /// </summary>
    public void resume()
    {
        Time.timeScale = 1;
        levelPaused.SetActive(false);
        pausebtn.SetActive(true);
        screenButtons.SetActive(true);

        // Only joystick mode (btn 1) has a separate joystick object; button mode relies on
        // screenButtons.
        if (PlayerPrefs.GetInt("btn") == 1)
        {
            joystickScript.SetActive(true);
        }
        GameObject.Find("LION").GetComponent<RadarSystem>().enabled = true;
        pausedadsbool = false;
        CancelInvoke("pauseAds");
        hideAdmobBanner();
    }
    /// <summary>
    /// Setting isLevel_complete makes ButtonsScripts.Start in mainMenu open level selection after
    /// the load. The panel toggles here only affect the scene being left.
    /// </summary>
    public void menu()
    {
        MaleCivilian01.isLevel_complete = true;
        if (mainMenuPanel)
        {
            mainMenuPanel.SetActive(false);
        }
        if (selectionLevelpanel)
        {
            selectionLevelpanel.SetActive(true);
        }
        Time.timeScale = 1;
        Application.LoadLevel("mainMenu");
        hideAdmobBanner();
    }
    /// <summary>
    /// Opens level selection over the main panel; Start and NextBtn also call it.
    /// </summary>
    public void play()
    {
        selectionLevelpanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }

    public void yesInQuit()
    {
        Application.Quit();
    }
    public void noInQuit()
    {
        mainMenuPanel.SetActive(true);
        quitPanel.SetActive(false);
    }

    /// <summary>
    /// Level 1 is always available; selecting it hides every other preview and lock image so only
    /// one is visible.
    /// </summary>
    public void level01()
    {
        level2image.SetActive(false);
        level2imagelock.SetActive(false);
        level3image.SetActive(false);
        level3imagelock.SetActive(false);
        level4image.SetActive(false);
        level4imagelock.SetActive(false);
        level5image.SetActive(false);
        level5imagelock.SetActive(false);

        level1image.SetActive(true);
    }
    /// <summary>
    /// Level 2 unlocks once "completed" is at least 1, which MaleCivilian01.levelCompleted writes
    /// after level 1; with 0 the lock image is shown instead of the preview.
    /// </summary>
    public void level02()
    {
        if (PlayerPrefs.GetInt("completed") >= 1)
        {
            level1image.SetActive(false);
            level3image.SetActive(false);
            level3imagelock.SetActive(false);
            level4image.SetActive(false);
            level4imagelock.SetActive(false);
            level5image.SetActive(false);
            level5imagelock.SetActive(false);
            level2image.SetActive(true);
            level2imagelock.SetActive(false);



        }
        else
        {
            level1image.SetActive(false);
            level3image.SetActive(false);
            level3imagelock.SetActive(false);
            level4image.SetActive(false);
            level4imagelock.SetActive(false);
            level5image.SetActive(false);
            level5imagelock.SetActive(false);
            level2image.SetActive(false);
            level2imagelock.SetActive(true);
        }

    }

    /// <summary>
    /// Same pattern with threshold 2; for example, "completed" = 2 shows level 3 but shows the lock
    /// for level 4.
    /// </summary>
    public void level03()
    {
        if (PlayerPrefs.GetInt("completed") >= 2)
        {
            level1image.SetActive(false);
            level2image.SetActive(false);
            level2imagelock.SetActive(false);
            level4image.SetActive(false);
            level4imagelock.SetActive(false);
            level5image.SetActive(false);
            level5imagelock.SetActive(false);
            level3image.SetActive(true);
            level3imagelock.SetActive(false);
        }
        else
        {
            level1image.SetActive(false);
            level2image.SetActive(false);
            level2imagelock.SetActive(false);
            level4image.SetActive(false);
            level4imagelock.SetActive(false);
            level5image.SetActive(false);
            level5imagelock.SetActive(false);
            level3image.SetActive(false);
            level3imagelock.SetActive(true);
        }

    }

    /// <summary>
    /// Threshold 3: level N needs "completed" of at least N − 1.
    /// </summary>
    public void level04()
    {
        if (PlayerPrefs.GetInt("completed") >= 3)
        {
            level1image.SetActive(false);
            level2image.SetActive(false);
            level2imagelock.SetActive(false);
            level3image.SetActive(false);
            level3imagelock.SetActive(false);
            level5image.SetActive(false);
            level5imagelock.SetActive(false);
            level4image.SetActive(true);
            level4imagelock.SetActive(false);
        }
        else
        {
            level1image.SetActive(false);
            level2image.SetActive(false);
            level2imagelock.SetActive(false);
            level3image.SetActive(false);
            level3imagelock.SetActive(false);
            level5image.SetActive(false);
            level5imagelock.SetActive(false);
            level4image.SetActive(false);
            level4imagelock.SetActive(true);
        }

    }
    /// <summary>
    /// Threshold 4, the last level gate.
    /// </summary>
    public void level05()
    {
        if (PlayerPrefs.GetInt("completed") >= 4)
        {
            level1image.SetActive(false);
            level2image.SetActive(false);
            level2imagelock.SetActive(false);
            level3image.SetActive(false);
            level3imagelock.SetActive(false);
            level4image.SetActive(false);
            level4imagelock.SetActive(false);
            level5image.SetActive(true);
            level5imagelock.SetActive(false);

        }
        else
        {
            level1image.SetActive(false);
            level2image.SetActive(false);
            level2imagelock.SetActive(false);
            level3image.SetActive(false);
            level3imagelock.SetActive(false);
            level4image.SetActive(false);
            level4imagelock.SetActive(false);
            level5image.SetActive(false);
            level5imagelock.SetActive(true);
        }

    }

    /// <summary>
    /// The overlay path shows a progress bar and may show an interstitial (see Loading_levels);
    /// either way the banner is hidden before the level starts.
    /// </summary>
    public void startlevel1()
    {

        if (loading_levels_obj)
        {
            loading_levels_obj.SetActive(true);
            loading_levels_obj.GetComponent<Loading_levels>().Load_level("AngryLionLevel01");
        }
        else
        {
            Application.LoadLevel("AngryLionLevel01");
        }
        hideAdmobBanner();
    }

    public void startlevel2()
    {

        if (loading_levels_obj)
        {
            loading_levels_obj.SetActive(true);
            loading_levels_obj.GetComponent<Loading_levels>().Load_level("AngryLionLevel02");
        }
        else
        {
            Application.LoadLevel("AngryLionLevel02");
        }
        hideAdmobBanner();

    }
    public void startlevel3()
    {

        if (loading_levels_obj)
        {
            loading_levels_obj.SetActive(true);
            loading_levels_obj.GetComponent<Loading_levels>().Load_level("AngryLionLevel03");
        }
        else
        {
            Application.LoadLevel("AngryLionLevel03");
        }
        hideAdmobBanner();

    }
    public void startlevel4()
    {

        if (loading_levels_obj)
        {
            loading_levels_obj.SetActive(true);
            loading_levels_obj.GetComponent<Loading_levels>().Load_level("AngryLionLevel04");
        }
        else
        {
            Application.LoadLevel("AngryLionLevel04");
        }
        hideAdmobBanner();
    }
    public void startlevel5()
    {

        if (loading_levels_obj)
        {
            loading_levels_obj.SetActive(true);
            loading_levels_obj.GetComponent<Loading_levels>().Load_level("AngryLionLevel05");
        }
        else
        {
            Application.LoadLevel("AngryLionLevel05");
        }
        hideAdmobBanner();
    }

    /// <summary>
    /// Loads the scene at build index 1 and schedules play on this component 2 seconds later.
    /// </summary>
    public void NextBtn()
    {
        Application.LoadLevel(1);
        Invoke("play", 2);
    }
    public void moreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }
    public void share()
    {
        SocialNetworks.ShareURL("Angry Beast Lion Attack", "https://play.google.com/store/apps/details?id=ccom.angry.beast.lion.attack");
    }
    /// <summary>
    /// Only stores the setting and swaps the buttons; it changes no audio source.
    /// </summary>
    public void sound()
    {

        if (SoundPlayButtons[0].activeInHierarchy == true)
        {
            PlayerPrefs.SetString("Sound", "On");
            SoundPlayButtons[1].SetActive(true);
            SoundPlayButtons[0].SetActive(false);
       
        }
        else if (SoundPlayButtons[0].activeInHierarchy == false)
        {
            PlayerPrefs.SetString("Sound", "Off");
            SoundPlayButtons[1].SetActive(false);
            SoundPlayButtons[0].SetActive(true);

        }

    }
    /// <summary>
    /// Changes only the menu music volume right away; gameplay music reads "Music" in Start of the
    /// next scene.
    /// </summary>
    public void music()
    {
        if (gameplaymusicButtons[0].activeInHierarchy == true)
        {
            PlayerPrefs.SetString("Music", "On");
            menumusic.GetComponent<AudioSource>().volume = 1;
            gameplaymusicButtons[1].SetActive(true);
            gameplaymusicButtons[0].SetActive(false);
        }
        else
        {
            PlayerPrefs.SetString("Music", "Off");
            menumusic.GetComponent<AudioSource>().volume = 0;
            gameplaymusicButtons[1].SetActive(false);
            gameplaymusicButtons[0].SetActive(true);

        }
    }

    public void backbtn()
    {
        mainMenuPanel.SetActive(true);
        selectionLevelpanel.SetActive(false);
    }


    #region AdsCallss

    /// <summary>
    /// Empty on purpose of nothing; calling it has no effect, as with hideLargeNativeAd.
    /// </summary>
    public void showlargeNativeAd()
    {
    }
    /// <summary>
    /// Thin wrappers that forward to AdsManager.Instance, which must exist in the running game.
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


    /// <summary>
    /// Ad hooks per game event, each forwarding one call to AdsManager.Instance.
    /// </summary>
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

    void quit_ad()
    {


        AdsManager.Instance.Levelquit();
    }
    #endregion

}
