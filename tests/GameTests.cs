/*
 * Drives the game end to end through Play's helpers. Each test feeds host commands (clicks, key
 * presses, drags and waits in seconds), then reads scene objects, prefs, time scale and printed
 * lines to check one feature. A test starts on the splash scene with a fresh prefs file, so the
 * fixed waits in ToMenu and StartLevel set the clock that later checks count from. Prefs set
 * before ToMenu or StartLevel are read when the scene opens, which is how a test picks music,
 * sound, progress or unlock state. ProgressKept alone runs the whole program twice, to check what
 * survives a restart.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, named after it.</summary>
public class GameTests : Play
{
    /// <summary>
    /// Maps the stored 0..360 yaw to -180..180, so left turns read as negative: 345 gives (525 %
    /// 360) - 180 = -15, and 30 stays 30.
    /// </summary>
    static float Yaw => (Lion.eulerAngles.y + 180) % 360 - 180;

    /// <summary>
    /// The end, failure and pause checks expect the radar to be off along with the other controls.
    /// </summary>
    static bool Radar => Get("LION").GetComponent<RadarSystem>().enabled;

    [Fact]
    public void Splash()
    {
        // One second into the splash the loading bar is at 0.3, and the main menu has loaded by
        // 3.5 s in all, the wait ToMenu relies on.
        Do("wait 1");
        Assert.Equal(0.3, Get("LoadingBar").GetComponent<Image>().fillAmount, 3);
        Assert.Equal("splash", Application.loadedLevelName);
        Do("wait 2.5");
        Assert.Equal("mainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MainMenuOpens()
    {
        // Both prefs are set before the menu opens, so the menu must read them on load: music
        // volume 0 and the off buttons showing.
        PlayerPrefs.SetString("Music", "Off");
        PlayerPrefs.SetString("Sound", "Off");
        ToMenu();
        Assert.True(On("MainMenuPanel"));
        Assert.False(On("LevelSelectionPanel"));
        Assert.Equal(0, Volume("MenuMusic"));
        Assert.True(On("MusicOffButton") && !On("MusicOnButton"));
        Assert.True(On("SoundOffButton") && !On("SoundOnButton"));

        // Pressing menu inside a level returns to level selection, not the main panel, and leaves
        // the completion flag unset.
        StartLevel(1);
        Do("click ButtonsScripts.menu", "wait 0.05");
        Assert.True(On("LevelSelectionPanel"));
        Assert.False(On("MainMenuPanel"));
        Assert.False(MaleCivilian01.isLevel_complete);
    }

    [Fact]
    public void MusicToggle()
    {
        ToMenu();
        // With no Music pref stored, the first click turns music off; each click then flips the
        // pref and the menu music volume between 0 and 1.
        Do("click ButtonsScripts.music");
        Assert.Equal("Off", PlayerPrefs.GetString("Music"));
        Assert.Equal(0, Volume("MenuMusic"));
        Assert.True(On("MusicOffButton") && !On("MusicOnButton"));
        Do("click ButtonsScripts.music");
        Assert.Equal("On", PlayerPrefs.GetString("Music"));
        Assert.Equal(1, Volume("MenuMusic"));
        Assert.True(On("MusicOnButton") && !On("MusicOffButton"));

        // The third click leaves music off, and the level's gameplay music must start at volume 0
        // from that pref.
        Do("click ButtonsScripts.music");
        StartLevel(1);
        Assert.Equal(0, Volume("GameplayMusic"));
    }

    [Fact]
    public void SoundToggle()
    {
        ToMenu();
        Do("click ButtonsScripts.sound");
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
        Assert.True(On("SoundOffButton") && !On("SoundOnButton"));
        Do("click ButtonsScripts.sound");
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        Assert.True(On("SoundOnButton") && !On("SoundOffButton"));

        // With sound off, catching the first civilian (the counter reaching " 1") must print no
        // scream.
        Do("click ButtonsScripts.sound");
        StartLevel(1);
        Forward(() => Count == " 1");
        Assert.Equal(0, Printed("sound maleScream"));
    }

    [Fact]
    public void LevelSelection()
    {
        ToMenu();
        Do("click ButtonsScripts.play");
        Assert.True(On("LevelSelectionPanel") && !On("MainMenuPanel"));
        // Level 2 stays locked until completed is 1, and with completed 1 level 3 is still locked.
        Do("click ButtonsScripts.level02");
        Assert.True(On("Level2Lock") && !On("Level2Image"));
        PlayerPrefs.SetInt("completed", 1);
        Do("click ButtonsScripts.level02");
        Assert.True(On("Level2Image") && !On("Level2Lock"));
        Do("click ButtonsScripts.level03");
        Assert.True(On("Level3Lock") && !On("Level2Image"));
        Do("click ButtonsScripts.level01");
        Assert.True(On("Level1Image") && !On("Level3Lock"));
        Do("click ButtonsScripts.backbtn");
        Assert.True(On("MainMenuPanel") && !On("LevelSelectionPanel"));
    }

    [Fact]
    public void StartALevel()
    {
        // The flag is set beforehand so the test can see that starting a level clears it to 0.
        PlayerPrefs.SetInt("islevelCompletd", 1);
        ToMenu();
        Do("click ButtonsScripts.startlevel2");
        Assert.True(On("LoadingLevels"));
        Assert.Equal(1, Printed("ad: hide banner"));
        Assert.Equal(0, PlayerPrefs.GetInt("islevelCompletd"));
        // Timeline from the click: the slider is at 0.248 after 0.5 s, the first interstitial
        // comes between 0.5 and 0.75 s, a second by 1.25 s, and level 2 has loaded by 2.75 s.
        Do("wait 0.5");
        Assert.Equal(0.248, Get("LoadingLevels").GetComponent<Slider>().value, 3);
        Assert.Equal(0, Printed("ad: interstitial"));
        Do("wait 0.25");
        Assert.Equal(1, Printed("ad: interstitial"));
        Do("wait 0.5");
        Assert.Equal(2, Printed("ad: interstitial"));
        Do("wait 1.5");
        Assert.Equal("AngryLionLevel02", Application.loadedLevelName);

        // A later load of the session, with no level just completed, shows no interstitial.
        Do("click ButtonsScripts.menu", "wait 0.05");
        // No controls are picked here; only the scene name and the ad count matter.
        StartLevel(1, null);
        Assert.Equal("AngryLionLevel01", Application.loadedLevelName);
        Assert.Equal(2, Printed("ad: interstitial"));
    }

    [Fact]
    public void BackKeyAndQuit()
    {
        ToMenu();
        // After opening and leaving level selection, Level1Image is off again when Escape on the
        // main menu opens the quit panel.
        Do("click ButtonsScripts.play", "click ButtonsScripts.level01", "click ButtonsScripts.backbtn", "key Escape");
        Assert.True(On("QuitPanel") && !On("MainMenuPanel"));
        Assert.False(Get("Level1Image").activeSelf);
        Assert.Equal(1, Printed("ad: show banner"));
        Assert.Equal(0, Printed("ad: level quit"));
        // The quit ad prints one second after the quit panel opens, not at once.
        Do("wait 1");
        Assert.Equal(1, Printed("ad: level quit"));
        Do("click ButtonsScripts.noInQuit");
        Assert.True(On("MainMenuPanel") && !On("QuitPanel"));

        // Back on the quit panel closes it and shows the quit ad at once.
        Do("key Escape", "key Escape");
        Assert.True(On("MainMenuPanel") && !On("QuitPanel"));
        Assert.Equal(2, Printed("ad: level quit"));
        Do("click ButtonsScripts.play", "key Escape");
        Assert.True(On("MainMenuPanel") && !On("LevelSelectionPanel"));

        // Turning sound off just before quitting checks that the value reached the prefs file, not
        // just memory.
        Do("click ButtonsScripts.sound", "click ButtonsScripts.yesInQuit");
        Assert.True(Engine.quit);
        Assert.Contains("Sound\tstring\tOff", File.ReadAllText(prefs));
    }

    [Fact]
    public void MoreAppsAndShare()
    {
        ToMenu();
        Do("click ButtonsScripts.moreApps", "click ButtonsScripts.share");
        // Printed anchors each pattern to a whole line, so these regexes must match the full link
        // lines.
        Assert.Equal(1, Printed(@"open https://play\.google\.com/store/apps/developer\?id=\S+"));
        Assert.Equal(1, Printed(@"share .+ https://play\.google\.com/store/apps/details\?id=\S+"));
    }

    [Fact]
    public void PickControls()
    {
        // With no controls picked, the level waits on its picker with time scale 0 and the timer
        // unchanged.
        StartLevel(1, null);
        var timer = Get("Timer").GetComponent<TimerScripts>();
        float left = timer.time;
        Do("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(left, timer.time);
        Assert.True(On("ControlPicker"));
        // The joystick choice restarts time, hides the picker and stores btn 1; the buttons choice
        // stores 2, as MoveTheLion checks.
        Do("click ButtonsScripts.joystick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("ControlPicker"));
        Assert.True(On("Joystick") && On("PauseButton") && !On("MovePanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("btn"));
    }

    [Fact]
    public void MoveTheLion()
    {
        StartLevel(1);
        Assert.True(On("MovePanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("btn"));
        // Walking covers 3 units a second, so 1 s forward gives z 3 and 1 s back returns to 0.
        // After startrun, backing still walks, while forward runs at 6 a second (0.5 s gives 3).
        Do("click MoveScripts.OnButtonDown", "click MoveScripts.moveforward", "wait 1");
        Assert.Equal("walk", Playing("LION"));
        Assert.Equal(3, Lion.position.z, 2);
        Do("click MoveScripts.movefstop", "click MoveScripts.startrun", "click MoveScripts.backmove", "wait 1");
        Assert.Equal("walk", Playing("LION"));
        Assert.Equal(0, Lion.position.z, 2);
        Do("click MoveScripts.backstop", "click MoveScripts.moveforward", "wait 0.5");
        Assert.Equal("run", Playing("LION"));
        Assert.Equal(3, Lion.position.z, 2);
        // Turning goes at 60 degrees a second: 1 s right gives 60, then 0.5 s left gives 30. The
        // second startrun switches back to walking.
        Do("click MoveScripts.movefstop", "click MoveScripts.moveRight", "wait 1");
        Assert.Equal("run", Playing("LION"));
        Assert.Equal(60, Yaw, 2);
        Do("click MoveScripts.moveRightStop", "click MoveScripts.startrun", "click MoveScripts.moveLeft", "wait 0.5");
        Assert.Equal("walk", Playing("LION"));
        Assert.Equal(30, Yaw, 2);
        Do("click MoveScripts.moveleftstop", "click MoveScripts.OnButtonUp", "wait 0.05");
        Assert.Equal("idle", Playing("LION"));
        // Claw attack and roar each play while held; the roar also keeps the lion's audio source
        // on until released.
        Do("click MoveScripts.clawsattackPress", "wait 0.05");
        Assert.Equal("clawsAttackCombo", Playing("LION"));
        Do("click MoveScripts.clawsattackStop", "click MoveScripts.roarStart", "wait 0.05");
        Assert.Equal("roar", Playing("LION"));
        Assert.True(Get("LION").GetComponent<AudioSource>().enabled);
        Do("click MoveScripts.roarStop", "wait 0.05");
        Assert.Equal("idle", Playing("LION"));
        Assert.False(Get("LION").GetComponent<AudioSource>().enabled);

        // A left joystick push for 0.5 s turns the lion from 30 back to 0, and releasing returns
        // it to idle.
        Do("click ButtonsScripts.joystick", "drag -40 0", "wait 0.5", "release", "wait 0.05");
        Assert.Equal(0, Yaw, 2);
        Assert.Equal("idle", Playing("LION"));
        // Forward with a slight lean to the right still walks straight.
        Do("drag 2 40", "wait 0.5", "release");
        Assert.Equal(0, Yaw, 2);
    }

    [Fact]
    public void AutoAttack()
    {
        StartLevel(1);
        var civilian = Get("MaleCivilian01").transform;
        // Walks until the civilian is under 2.4 units away, then turns right for 0.25 s, about 15
        // degrees at 60 a second.
        Forward(() => Vector3.Distance(Lion.position, civilian.position) < 2.4f);
        Do("click MoveScripts.OnButtonDown", "click MoveScripts.moveRight", "wait 0.25", "click MoveScripts.moveRightStop", "click MoveScripts.OnButtonUp");
        Assert.InRange(Yaw, 14, 16);
        // The automatic attack must swing the yaw to within a degree of the bearing to the
        // civilian, changing y alone.
        Do("wait 0.05");
        Assert.Equal("clawsAttackCombo", Playing("LION"));
        Assert.True(Get("LION").GetComponent<AudioSource>().enabled);
        Vector3 to = civilian.position - Lion.position;
        Assert.InRange(Math.Atan2(to.x, to.z) * 180 / Math.PI - Yaw, -1, 1);
        Assert.InRange(Yaw, -10, 5);
        Assert.True(Lion.eulerAngles.x == 0 && Lion.eulerAngles.z == 0);
    }

    [Fact]
    public void Civilians()
    {
        StartLevel(1);
        var civilian = Get("MaleCivilian01");
        // The civilian walks by itself: z reaches 8.5 after half a second.
        Do("wait 0.5");
        Assert.Equal("maleWalk", Playing(civilian.name));
        Assert.Equal(8.5, civilian.transform.position.z, 1);

        // The lion stops in the hit zone with the civilian in range: it runs, turned back every frame.
        Do("click MoveScripts.OnButtonDown", "click MoveScripts.moveforward", "wait 2", "click MoveScripts.movefstop", "click MoveScripts.OnButtonUp");
        Assert.Equal("maleRun", Playing(civilian.name));
        // Its z barely moves over the next second even though its run animation plays.
        float z = civilian.transform.position.z;
        Do("wait 1");
        Assert.Equal(z, civilian.transform.position.z, 1);

        // Timing from the catch: the scream, a blood effect at the civilian's z and countpeople 1
        // come at once; the death animation by 0.3 s; the blood image between 0.3 and 1.15 s; the
        // collider goes off between 1.15 and 1.25 s.
        Forward(() => Count == " 1");
        Assert.Equal(1, Printed("sound maleScream"));
        Assert.Equal(civilian.transform.position.z, Get("BloodEffect(Clone)").transform.position.z);
        Assert.Equal(1, MaleCivilian01.countpeople);
        Do("wait 0.3");
        Assert.Equal("maleDeath01", Playing(civilian.name));
        Assert.False(On("BloodImage"));
        Do("wait 0.85");
        Assert.True(On("BloodImage"));
        Assert.True(civilian.GetComponent<BoxCollider>().enabled);
        Do("wait 0.1");
        Assert.False(civilian.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void LevelComplete()
    {
        // After both catches, the complete camera is on by 2.1 s and the panel appears between 2.1
        // and 7.1 s, by which time completed, islevelCompletd and the file have been written.
        StartLevel(1, "joystick");
        CatchBoth();
        Do("wait 2.1");
        Assert.True(On("LevelCompleteCamera") && !On("MainCamera"));
        Assert.False(On("LevelComplete"));
        Do("wait 5");
        Assert.True(On("LevelComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt("completed"));
        Assert.Equal(1, PlayerPrefs.GetInt("islevelCompletd"));
        Assert.Contains("islevelCompletd\tint\t1", File.ReadAllText(prefs));
        Assert.False(On("PauseButton") || On("ScreenButtons") || On("Joystick") || Radar);
        // Time first slows to 0.2, then stops within 1.1 s.
        Assert.Equal(0.2f, Time.timeScale);
        Do("wait 1.1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Printed("ad: level complete") > 0 && Printed("ad: show banner") > 0);
    }

    [Fact]
    public void TimerAndLevelFailed()
    {
        StartLevel(1, "joystick");
        // The timer starts at 1:19 and counts down. Level failed shows between 81 and 82.5 s after
        // the controls are picked; time then slows to 0.2 and stops a second later.
        Assert.Equal("1:19", Get("Timer").GetComponent<Text>().text);
        Do("wait 1.5");
        Assert.Equal("1:18", Get("Timer").GetComponent<Text>().text);
        Do("wait 79.5");
        Assert.False(On("LevelFailed"));
        Do("wait 1.5");
        Assert.True(On("LevelFailed"));
        Assert.False(On("PauseButton") || On("ScreenButtons") || On("Joystick") || Radar);
        Assert.Equal(0.2f, Time.timeScale);
        Do("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Printed("ad: show banner"));
        Assert.Equal(1, Printed("ad: native large"));
        Assert.Equal(1, Printed("ad: Heyzap/AppLovin"));
    }

    [Fact]
    public void PauseResumeRestartMenuNext()
    {
        StartLevel(1, "joystick");
        // A second pause click does not resume: the panel stays, and time runs on for up to 2.1 s
        // before it stops, with the pause ad and banner.
        Do("click ButtonsScripts.pauseGame", "click ButtonsScripts.pauseGame");
        Assert.True(On("LevelPaused"));
        Assert.False(On("ScreenButtons") || On("Joystick") || On("PauseButton") || Radar);
        Assert.Equal(1, Time.timeScale);
        Do("wait 2.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Printed("ad: level paused"));
        Assert.Equal(1, Printed("ad: show banner"));

        Do("click ButtonsScripts.resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("LevelPaused"));
        Assert.True(On("PauseButton") && On("ScreenButtons") && On("Joystick") && Radar);
        Assert.Equal(2, Printed("ad: hide banner"));
        // Resumed before the pause ad was due: time keeps running.
        Do("click ButtonsScripts.pauseGame", "wait 1", "click ButtonsScripts.resume", "wait 1.5");
        Assert.Equal(1, Time.timeScale);

        // Restart reloads the same level on its control picker, menu lands on level selection, and
        // NextBtn from level 1 loads scene index 1.
        Do("click ButtonsScripts.restart", "wait 0.05");
        Assert.Equal("AngryLionLevel01", Application.loadedLevelName);
        Assert.True(On("ControlPicker"));
        Do("click ButtonsScripts.menu", "wait 0.05");
        Assert.Equal("mainMenu", Application.loadedLevelName);
        Assert.True(On("LevelSelectionPanel"));
        StartLevel(1);
        Do("click ButtonsScripts.NextBtn", "wait 0.05");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void CameraSwitch()
    {
        StartLevel(1);
        Assert.True(On("MainCamera") && !On("TopCamera"));
        Do("click cameraManger.changeCam");
        Assert.True(On("TopCamera") && !On("MainCamera"));
        Do("click cameraManger.changeCam");
        Assert.True(On("MainCamera") && !On("TopCamera"));
    }

    [Fact]
    public void RunnerTerrain()
    {
        ToMenu();
        // After 3.5 s the runner is near z -5 and the terrain tiles are at -5 and -38; six seconds
        // on, only Terrain1 has moved, to -27.
        Do("wait 3.5");
        Assert.InRange(Get("Runner").transform.position.z, -6, -4);
        Assert.Equal(-38, Get("Terrain2").transform.position.z);
        Assert.Equal(-5, Get("Terrain1").transform.position.z);
        Do("wait 6");
        Assert.Equal(-27, Get("Terrain1").transform.position.z);
        Assert.Equal(-38, Get("Terrain2").transform.position.z);
    }

    [Fact]
    public void Zebra()
    {
        // The zebra plays nothing at first, runs once the lion has backed up for 2 s, and dies 2 s
        // later.
        StartLevel(1);
        Do("wait 0.05");
        Assert.Null(Playing("Zebra"));
        Do("click MoveScripts.OnButtonDown", "click MoveScripts.backmove", "wait 2");
        Assert.Equal("maleRun", Playing("Zebra"));
        Do("wait 2");
        Assert.Equal("maleDeath01", Playing("Zebra"));
    }

    [Fact]
    public void UnlockPanel()
    {
        // With unlock2 stored, level 1 hides the unlock image but shows its button, and Escape
        // brings up the title panel without the unlock panel.
        PlayerPrefs.SetInt("unlock2", 1);
        StartLevel(1, null);
        Assert.False(On("UnlockImage"));
        Assert.True(On("UnlockButton"));
        Do("key Escape");
        Assert.True(On("Title") && On("Panel"));
        Assert.False(On("UnlockPanel"));
    }

    [Fact]
    public void ProgressKept()
    {
        // First run: music and sound off, level 1 with buttons, then 19.5 s held forward, which
        // must end in completing the level.
        Run("wait 3.5", "click ButtonsScripts.music", "click ButtonsScripts.sound", "click ButtonsScripts.startlevel1", "wait 2",
            "click ButtonsScripts.buttonsplay", "click MoveScripts.OnButtonDown", "click MoveScripts.moveforward", "wait 12", "wait 7.5");
        // Setting the path again drops the values held in memory, so the second run sees only what
        // the first wrote to the file.
        PlayerPrefs.path = prefs;
        Run("wait 3.5", "click ButtonsScripts.play", "click ButtonsScripts.level02");
        Assert.Equal(1, PlayerPrefs.GetInt("completed"));
        Assert.True(On("MusicOffButton") && On("SoundOffButton"));
        Assert.Equal(0, Volume("MenuMusic"));
        Assert.True(On("Level2Image") && !On("Level2Lock"));
    }

    /// <summary>Runs the program itself, with this input as the player's commands.</summary>
    static void Run(params string[] input)
    {
        // Each command becomes one line of standard input.
        Console.SetIn(new StringReader(string.Join("\n", input)));
        Host.Main();
    }
}
