using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics, as the engine does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh, with its own prefs file, and plays it with the example
/// host's commands on the example's own scenes.
/// </summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly string prefs = Path.GetTempFileName();

    protected Play()
    {
        Console.SetOut(output);
        Start();
    }

    /// <summary>What a new run of the program starts with: prefs read from the file, statics unset.</summary>
    protected void Start()
    {
        PlayerPrefs.path = prefs;
        Loading_levels.isAdOnce = true;
        MaleCivilian01.isLevel_complete = false;
        kh_joystic_Handle.position = Vector2.zero;
        Scenes.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Execute(command);
        }
    }

    protected static GameObject Get(string name) => Engine.Objects.First(o => o && o.name == name);

    protected static bool On(string name) => Get(name).activeInHierarchy;

    protected static float Volume(string name) => Get(name).GetComponent<AudioSource>().volume;

    protected static Transform Lion => Get("LION").transform;

    protected static string Playing(string name) => Get(name).GetComponent<Animation>().playing;

    /// <summary>How many lines the program has printed, since the test began, that match the pattern whole.</summary>
    protected int Printed(string pattern) => Regex.Matches(output.ToString(), "^" + pattern + "\r?$", RegexOptions.Multiline).Count;

    protected static void ToMenu() => Do("wait 3.5");

    /// <summary>Starts the level from the main menu and picks the controls, if any are given.</summary>
    protected static void StartLevel(int level, string controls = "buttonsplay")
    {
        if (Application.loadedLevelName == "splash")
        {
            ToMenu();
        }
        Do("click ButtonsScripts.startlevel" + level, "wait 2.6");
        if (controls != null)
        {
            Do("click ButtonsScripts." + controls);
        }
    }

    /// <summary>Holds the forward button until the condition holds, checking every 0.02 s.</summary>
    protected static void Forward(Func<bool> until)
    {
        Do("click MoveScripts.OnButtonDown", "click MoveScripts.moveforward");
        for (int i = 0; i < 2000 && !until(); i++)
        {
            Do("wait 0.02");
        }
        Do("click MoveScripts.movefstop", "click MoveScripts.OnButtonUp");
    }

    protected static string Count => Get("CountText").GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>Walks the lion through both civilians of the first level.</summary>
    protected static void CatchBoth() => Forward(() => Count == " 0");
}
