// Example host: builds, in code, the scenes the scripts expect, in build order, with the objects and
// references each scene's scripts use. No art: objects are plain named objects and sounds are names.
using System;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Registers the scenes in build order and loads the splash.</summary>
    public static void Start()
    {
        // The array order is the build order: splash 0, mainMenu 1, the levels 2 to 6. A LoadLevel
        // by name looks these names up, and an unknown name leaves nothing pending, so no scene
        // loads.
        Engine.Start(new (string, Action)[]
        {
            ("splash", Splash),
            ("mainMenu", MainMenu),
            ("AngryLionLevel01", () => Level()),
            ("AngryLionLevel02", () => Level()),
            ("AngryLionLevel03", () => Level()),
            ("AngryLionLevel04", () => Level()),
            ("AngryLionLevel05", () => Level()),
        });
    }

    /// <summary>
    /// The GameObject constructor adds each object to the scene's list, so the order of Make calls
    /// is the order in which scripts get Awake, Start and Update each frame. The y coordinate is
    /// always 0.
    /// </summary>
    static GameObject Make(string name, bool active = true, GameObject parent = null, float x = 0, float z = 0)
    {
        var made = new GameObject(name);
        made.SetActive(active);
        // A null parent leaves the object at the root. Under a parent, the object's
        // activeInHierarchy also needs the parent to be active.
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, 0, z);
        return made;
    }

    static void Splash()
    {
        var bar = Make("LoadingBar").AddComponent<Image>();
        // The bar starts empty, and Show prints it as bar 0.
        bar.fillAmount = 0;
        Make("LoadingMenu").AddComponent<LoadingMenu>().loadingbar = bar;
    }

    static void MainMenu()
    {
        var music = Make("MenuMusic");
        music.AddComponent<AudioSource>();
        // The loader starts inactive, so its scripts get no Awake, Start or Update until something
        // switches the object on.
        var loading = Make("LoadingLevels", false);
        loading.AddComponent<Loading_levels>().loading_slider = loading.AddComponent<Slider>();
        var selection = Make("LevelSelectionPanel", false);
        var buttons = Make("Buttons").AddComponent<ButtonsScripts>();
        buttons.menumusic = music;
        buttons.loading_levels_obj = loading;
        buttons.mainMenuPanel = Make("MainMenuPanel");
        buttons.quitPanel = Make("QuitPanel", false);
        buttons.selectionLevelpanel = selection;
        buttons.gameplaymusicButtons = new[] { Make("MusicOffButton"), Make("MusicOnButton") };
        buttons.SoundPlayButtons = new[] { Make("SoundOffButton"), Make("SoundOnButton") };
        // The level images are children of the selection panel, so even when switched on they stay
        // out of the running scene until the panel is active too.
        buttons.level1image = Make("Level1Image", false, selection);
        buttons.level2image = Make("Level2Image", false, selection);
        buttons.level2imagelock = Make("Level2Lock", false, selection);
        buttons.level3image = Make("Level3Image", false, selection);
        buttons.level3imagelock = Make("Level3Lock", false, selection);
        buttons.level4image = Make("Level4Image", false, selection);
        buttons.level4imagelock = Make("Level4Lock", false, selection);
        buttons.level5image = Make("Level5Image", false, selection);
        buttons.level5imagelock = Make("Level5Lock", false, selection);

        // The runner in the menu's background, with its two terrain pieces and the repeater triggers.
        var runner = Make("Runner", z: 2).AddComponent<player>();
        // BoxColliders default to a 1 by 1 by 1 box, so a trigger fires only when the two
        // positions are within 1 on each axis. At z -4.5 the runner is 0.5 from Repeater1Trigger,
        // and both objects' scripts get OnTriggerEnter with the other's collider.
        runner.gameObject.AddComponent<BoxCollider>();
        runner.speed = 2;
        runner.terrain1 = Make("Terrain1", z: -5);
        runner.terrain2 = Make("Terrain2", z: -16);
        Make("Repeater1Trigger", z: -5).AddComponent<BoxCollider>().tag = "Repeater1";
        Make("Repeater2Trigger", z: -16).AddComponent<BoxCollider>().tag = "Repeater2";
    }

    /// <summary>One builder for the five levels: MoveScripts switches on the civilians of each by name.</summary>
    static void Level()
    {
        var mainCamera = Make("MainCamera");
        mainCamera.AddComponent<AudioSource>();
        var completeCamera = Make("LevelCompleteCamera", false);
        // The cameras array holds the main camera first, then a top camera made inline that
        // nothing else here refers to.
        Make("CameraManager").AddComponent<cameraManger>().cameras = new[] { mainCamera, Make("TopCamera") };
        var music = Make("GameplayMusic");
        music.AddComponent<AudioSource>();

        var lion = Make("LION");
        // The lion's default box collider at the origin is the one that meets the hit zone built
        // further down.
        lion.tag = "lionTag";
        lion.AddComponent<Animation>();
        lion.AddComponent<AudioSource>();
        lion.AddComponent<BoxCollider>();
        lion.AddComponent<RadarSystem>();
        var moves = lion.AddComponent<MoveScripts>();
        moves.move = 3;
        moves.moveRotate = 2;
        moves.distance = 2.5f;

        // The joystick starts inactive at 100,100,0, the screen point the host's drag command
        // measures from. Its virtualJoystrick and the handle under it do not run until it is
        // switched on.
        var joystick = Make("Joystick", false);
        joystick.transform.position = new Vector3(100, 100, 0);
        // The same virtualJoystrick serves MoveScripts and kh_joystic_Handle.position. With its
        // default radius of 50, a drag of 80,0 is clamped to 50,0 and reads as 1,0.
        var stick = moves.joystick = joystick.AddComponent<virtualJoystrick>();
        stick.handle = Make("JoystickHandle", parent: joystick).AddComponent<kh_joystic_Handle>();
        var screenButtons = Make("ScreenButtons");
        // MovePanel sits under ScreenButtons, so switching ScreenButtons off also takes MovePanel
        // out of the running scene.
        var movePanel = Make("MovePanel", false, screenButtons);
        var pauseButton = Make("PauseButton", false);
        var failed = Make("LevelFailed", false);
        var complete = Make("LevelComplete", false);
        // One count text is shared by all eight civilians; they also share the failed and complete
        // panels, the pause button and the screen buttons with the timer and Buttons.
        var count = Make("CountText").AddComponent<Text>();

        var timer = Make("Timer").AddComponent<TimerScripts>();
        timer.timer = timer.gameObject.AddComponent<Text>();
        timer.minutes = 1;
        timer.seconds = 20;
        timer.levelfailed = failed;
        timer.hidepauseBtn = pauseButton;
        timer.hidescreenButtons = screenButtons;
        timer.joystickScript = joystick;

        var buttons = Make("Buttons").AddComponent<ButtonsScripts>();
        buttons.selectionpanel = Make("ControlPicker");
        buttons.movePanel = movePanel;
        buttons.screenButtons = screenButtons;
        buttons.joystickScript = joystick;
        buttons.pausebtn = pauseButton;
        buttons.gamePlaymusic = music;
        buttons.levelPaused = Make("LevelPaused", false);
        buttons.levelFailed = failed;
        buttons.levelComplete = complete;

        // The zebra starts 12 behind the lion, holding the lion's transform and an Animation on
        // its own object.
        var zebra = Make("Zebra", z: -12).AddComponent<zebraMove>();
        zebra.lion = lion.transform;
        zebra.anim1 = zebra.gameObject.AddComponent<Animation>();
        // UnlockImage and UnlockButton are children of the unlock panel, while Panel and Title are
        // inactive root objects.
        var unlock = Make("UnlockPanel").AddComponent<leveltomenu>();
        unlock.image = Make("UnlockImage", parent: unlock.gameObject);
        unlock.button = Make("UnlockButton", parent: unlock.gameObject);
        unlock.panel = Make("Panel", false);
        unlock.tittel = Make("Title", false);

        var bloodEffect = Make("BloodEffect", false);
        var bloodImage = Make("BloodImage", false);
        var hitZone = Make("HitZone", z: 5);
        // The hit zone's 4 by 2 by 2 box at z 5 overlaps the lion's 1-wide box when the lion is
        // within 2.5 on x, 1.5 on y and 1.5 on z of it. With x at 0, that means z between 3.5 and
        // 6.5.
        hitZone.AddComponent<BoxCollider>().size = new Vector3(4, 2, 2);
        var hit = hitZone.AddComponent<hit_lion>();

        // The civilians come last, so their Start runs after the others' and the level starts frozen.
        // Each walks 4 forward and back from its spot; the first two stand ahead of the lion.
        float[,] spots = { { 0, 8 }, { 0, 16 }, { 10, 8 }, { -10, 8 }, { 10, -8 }, { -10, -8 }, { 20, 0 }, { -20, 0 } };
        // The eight civilians are made in the order of spots: six men, then two women.
        var civilians = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // Indexes 0 to 5 give MaleCivilian01 to 06, and indexes 6 and 7 give FemaleCivilian01
            // and 02 through i minus 5. Each starts inactive at its spot.
            var civilian = civilians[i] = Make(i < 6 ? "MaleCivilian0" + (i + 1) : "FemaleCivilian0" + (i - 5), false, x: spots[i, 0], z: spots[i, 1]);
            civilian.AddComponent<Animation>();
            civilian.AddComponent<BoxCollider>();
            var path = civilian.AddComponent<splineMove>();
            // Two waypoints make a back-and-forth walk, because on arrival splineMove steps next
            // round modulo 2. At speed 1, each 4-long leg takes 4 seconds of scaled time.
            path.waypoints = new[] { civilian.transform.position, civilian.transform.position + new Vector3(0, 0, 4) };
            // Both kinds get the lion's transform, the shared blood objects, the count text and
            // the complete panel. Only the men also get the pause button, screen buttons, joystick
            // and cameras.
            if (i < 6)
            {
                var male = civilian.AddComponent<MaleCivilian01>();
                male.lion = lion.transform;
                male.dist = 6;
                male.bloodEffect = bloodEffect;
                male.BloodImage = bloodImage;
                male.counttext = count;
                male.levelComplete = complete;
                male.hidepauseBTN = pauseButton;
                male.hidescreenButtons = screenButtons;
                male.joystickScript = joystick;
                male.mainCamra = mainCamera;
                male.levelCompleteCamra = completeCamera;
                male.MainCameraAudioSource = mainCamera;
                // A clip is only a name here; PlayOneShot prints it as "sound maleScream".
                male.maleScreemingSound = new AudioClip("maleScream");
            }
            else
            {
                var female = civilian.AddComponent<FemaleCivilians>();
                // The female script is handed the Animation added to its own object just above.
                female.animfemale = civilian.GetComponent<Animation>();
                female.lion = lion.transform;
                female.mindist = 6;
                female.bloodEffect = bloodEffect;
                female.BloodImage = bloodImage;
                female.counttext = count;
                female.levelComplete = complete;
                female.audioSource = mainCamera;
                female.crySound = new AudioClip("femaleCry");
            }
        }
        // The hit zone is tied to the first man and the first woman; GetComponent finds their
        // scripts on the objects just built.
        hit.mc = civilians[0].GetComponent<MaleCivilian01>();
        hit.fc = civilians[6].GetComponent<FemaleCivilians>();
        // MoveScripts gets the civilians by index: male1 to male6 are MaleCivilian01 to 06, and
        // Fmale1 and Fmale2 are FemaleCivilian01 and 02. They are passed first as objects, then
        // again as transforms.
        moves.male1 = civilians[0];
        moves.male2 = civilians[1];
        moves.male3 = civilians[2];
        moves.male4 = civilians[3];
        moves.male5 = civilians[4];
        moves.male6 = civilians[5];
        moves.Fmale1 = civilians[6];
        moves.Fmale2 = civilians[7];
        moves.MaleCivilian1 = civilians[0].transform;
        moves.MaleCivilian2 = civilians[1].transform;
        moves.MaleCivilian3 = civilians[2].transform;
        moves.MaleCivilian4 = civilians[3].transform;
        moves.MaleCivilian5 = civilians[4].transform;
        moves.MaleCivilian6 = civilians[5].transform;
        moves.femaleCivilian1 = civilians[6].transform;
        moves.femaleCivilian2 = civilians[7].transform;
    }
}
