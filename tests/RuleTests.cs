/*
 * Checks edge rules with the same helpers: progress that must not drop, a kill counted once, the
 * counter shared by both civilian kinds, what resume and restart bring back, unknown pref values,
 * the joystick's limits and the unlock prefs. Each test sets prefs or plays into its case, then
 * asserts on scene objects and statics.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the game rests on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void CompletedIsNeverLowered()
    {
        // With completed 3 stored, finishing level 1 must leave it at 3, not write 1.
        PlayerPrefs.SetInt("completed", 3);
        StartLevel(1);
        CatchBoth();
        Do("wait 7.5");
        Assert.True(On("LevelComplete"));
        Assert.Equal(3, PlayerPrefs.GetInt("completed"));
    }

    [Fact]
    public void ADeadCivilianCountsOnceAndKeepsItsDeath()
    {
        StartLevel(1);
        Forward(() => Count == " 1");
        // The lion backs off and touches the dead civilian again before its collider goes off.
        Do("click MoveScripts.OnButtonDown", "click MoveScripts.backmove", "wait 0.3", "click MoveScripts.backstop");
        Do("click MoveScripts.moveforward", "wait 0.4", "click MoveScripts.movefstop", "click MoveScripts.OnButtonUp");
        Assert.Equal(2, Printed("sound maleScream"));
        Assert.Equal(" 1", Count);
        Assert.Equal(1, MaleCivilian01.countpeople);
        Do("wait 1");
        Assert.True(Vector3.Distance(Lion.position, Get("MaleCivilian01").transform.position) < 6);
        Assert.Equal("maleDeath01", Playing("MaleCivilian01"));
    }

    [Fact]
    public void AFemaleCivilianLowersTheSharedCounter()
    {
        // Level 4 starts with 6 to catch. Turning right for 1.5 s is 90 degrees, the walk
        // continues until x passes 19.5, and the loop waits up to 600 × 0.02 = 12 s for the count
        // to reach 5.
        StartLevel(4);
        Assert.Equal(" 6", Count);
        Do("click MoveScripts.OnButtonDown", "click MoveScripts.moveRight", "wait 1.5", "click MoveScripts.moveRightStop");
        Forward(() => Lion.position.x > 19.5f);
        for (int i = 0; i < 600 && Count != " 5"; i++)
        {
            Do("wait 0.02");
        }
        Assert.Equal(" 5", Count);
        Assert.Equal(1, Printed("sound femaleCry"));
        Do("wait 0.3");
        Assert.Equal("death01", Playing("FemaleCivilian01"));
    }

    [Fact]
    public void ResumeBringsTheJoystickBackOnlyWhenItWasPicked()
    {
        StartLevel(1);
        // Resume restores the picked buttons, not the joystick.
        Do("click ButtonsScripts.pauseGame", "click ButtonsScripts.resume");
        Assert.False(On("Joystick"));
        Assert.True(On("MovePanel"));
    }

    [Fact]
    public void RestartHidesItsPanelsBeforeTheReload()
    {
        StartLevel(1);
        Do("click ButtonsScripts.pauseGame", "wait 2.1");
        var paused = Get("LevelPaused");
        // Restart hides the pause panel and sets time to 1 at once; the object is replaced only
        // after the next wait.
        Do("click ButtonsScripts.restart");
        Assert.Same(paused, Get("LevelPaused"));
        Assert.False(paused.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.05");
        Assert.NotSame(paused, Get("LevelPaused"));
        Assert.True(On("ControlPicker"));
    }

    [Fact]
    public void MusicAndSoundPrefsOnUnsetAndOther()
    {
        // "On" and the empty string show only the on buttons, while "Loud" leaves an off button
        // showing beside them; the volume is 1 in each case.
        foreach (var (value, known) in new[] { ("On", true), ("", true), ("Loud", false) })
        {
            PlayerPrefs.SetString("Music", value);
            PlayerPrefs.SetString("Sound", value);
            Application.LoadLevel("mainMenu");
            Do("wait 0.05");
            Assert.Equal(known, !On("MusicOffButton") && !On("SoundOffButton"));
            Assert.True(On("MusicOnButton") && On("SoundOnButton"));
            Assert.Equal(1, Volume("MenuMusic"));
        }
    }

    [Fact]
    public void TheJoystickHandleStaysWithinItsRadiusAndLetsGoWhenHidden()
    {
        StartLevel(1, "joystick");
        // A 500-unit drag reads as a handle value of 1 and puts the handle object at x 150.
        Do("drag 500 0", "wait 0.02");
        Assert.Equal(1, kh_joystic_Handle.position.x, 3);
        Assert.Equal(150, Get("JoystickHandle").transform.position.x, 3);
        // A diagonal push turns the lion rather than moving it straight.
        Do("drag 30 30", "wait 0.5");
        // 30 degrees is 0.5 s at 60 a second; pausing then resets the handle to 0.
        Assert.InRange(Lion.eulerAngles.y, 29, 32);
        Do("click ButtonsScripts.pauseGame", "wait 0.05");
        Assert.Equal(0, kh_joystic_Handle.position.x);
    }

    [Fact]
    public void TheUnlockButtonHidesOnlyAfterTheImage()
    {
        // unlock3 alone shows both the image and the button; once unlock2 is stored as well, both
        // are hidden.
        PlayerPrefs.SetInt("unlock3", 1);
        StartLevel(1, null);
        Assert.True(On("UnlockImage") && On("UnlockButton"));
        PlayerPrefs.SetInt("unlock2", 1);
        Application.LoadLevel("AngryLionLevel01");
        Do("wait 0.05");
        Assert.False(On("UnlockImage") || On("UnlockButton"));
    }
}
