// Example host: starts the game on the engine stand-in and takes the player's commands from standard
// input, one a line, until the input ends or the game quits (see the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Simulated seconds per frame at 60 frames a second. A key press spends two of these frames,
    /// and a wait turns its seconds into a count of them.
    /// </summary>
    const float frame = 1 / 60f;

    public static void Main()
    {
        // Loads the splash, build index 0, before the first line is read, so the first command
        // already finds the splash's objects.
        Scenes.Start();
        // Quit is checked before each read, so once a command quits the game the loop ends without
        // waiting for another line.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
        {
            Execute(line);
        }
        // The program ends here as an engine player's would: quitting writes the prefs.
        if (!Engine.quit)
        {
            // Application.Quit saves PlayerPrefs and sets Engine.quit; a game that has already
            // quit has done both.
            Application.Quit();
        }
    }

    /// <summary>Carries out one command line; one that cannot be read is answered so.</summary>
    public static void Execute(string line)
    {
        // Runs of spaces give no empty words: "  wait   2 " reads as wait and 2. A blank line has
        // no words and is passed over without a reply.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length > 0 && !Run(words[0], words.Skip(1).ToArray()))
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    static bool Run(string command, string[] args)
    {
        // Each argument that is not an invariant-culture number becomes NaN, so "drag 10 x" gives
        // 10 and NaN and fails the all-numbers guard below.
        float[] numbers = args.Select(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        bool all = !numbers.Any(float.IsNaN);
        switch (command)
        {
            // A case whose when clause fails, as with a wrong count of arguments, drops through to
            // the false return, and the line is answered as unreadable.
            case "click" when args.Length == 1:
                return Click(args[0]);
            // The name check stops Enum.Parse from throwing or accepting a numeric string; only
            // names the KeyCode enum declares pass.
            case "key" when args.Length == 1 && Enum.GetNames<KeyCode>().Contains(args[0]):
                var key = Enum.Parse<KeyCode>(args[0]);
                // Every frame clears both key sets at its end, so GetKeyDown and GetKeyUp each
                // hold for one frame only; the press and the release therefore each get a frame of
                // their own.
                Engine.PressKey(key);
                Engine.Frame(frame);
                Engine.ReleaseKey(key);
                Engine.Frame(frame);
                return true;
            case "drag" when args.Length == 2 && all:
                // The offset is measured from the first joystick found, live or not. In a level it
                // sits at 100,100, so "drag 30 0" holds the pointer at 130,100. With no joystick
                // the offset is from the origin. No frame is run, and the pointer stays held until
                // release.
                var stick = Engine.Objects.Select(o => o.GetComponent<virtualJoystrick>()).FirstOrDefault(j => j);
                Engine.Hold((stick ? stick.transform.position : Vector3.zero) + new Vector3(numbers[0], numbers[1], 0));
                return true;
            case "release" when args.Length == 0:
                Engine.Release();
                return true;
            case "wait" when args.Length == 1 && all:
                // Seconds become a rounded frame count: wait 0.5 runs 30 frames. A zero or
                // negative wait runs none, and a quit during the wait stops it early.
                for (int i = 0; i < Math.Round(numbers[0] / frame) && !Engine.quit; i++)
                {
                    Engine.Frame(frame);
                }
                return true;
            case "show" when args.Length == 0:
                Show();
                return true;
        }
        return false;
    }

    /// <summary>Calls a public method on a component of the loaded scene, as a UI button's click would.</summary>
    static bool Click(string target)
    {
        // The target must be exactly Type.Method. The type is looked up in the game scripts'
        // assembly, and the method must be public, per instance and parameterless.
        string[] parts = target.Split('.');
        var type = parts.Length == 2 ? typeof(ButtonsScripts).Assembly.GetType(parts[0]) : null;
        var method = type?.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
        // Among live components of the type or a subclass, one on an active object wins because
        // false sorts first. The stable sort keeps scene order among equals, so an inactive one is
        // used only when no active one exists.
        var script = Engine.Objects.Where(o => o).SelectMany(o => o.GetComponents<Component>())
            .Where(c => type != null && type.IsInstanceOfType(c)).OrderBy(c => !c.gameObject.activeInHierarchy).FirstOrDefault();
        if (method == null || script == null)
        {
            return false;
        }
        try
        {
            // DoNotWrapExceptions lets the script's own exception reach the catch, which prints
            // its message; the line still counts as read.
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
        return true;
    }

    static void Show()
    {
        Console.WriteLine($"scene {Application.loadedLevelName}, time scale {Time.timeScale}");
        foreach (var o in Engine.Objects.Where(o => o))
        {
            // The first matching arm wins. An Animation with no clip falls to the
            // disabled-Behaviour arm, and a disabled AudioSource prints "(off)" after its volume
            // instead of that arm's text.
            string held = string.Concat(o.GetComponents<Component>().Select(c => c switch
            {
                Text t => $", text \"{t.text}\"",
                Image i => $", bar {i.fillAmount:0.###}",
                Slider s => $", slider {s.value:0.###}",
                Animation a when a.playing != null => $", playing {a.playing}",
                AudioSource a => $", volume {a.volume}" + (a.enabled ? "" : " (off)"),
                Behaviour b when !b.enabled => $", {b.GetType().Name} off",
                _ => "",
            }));
            // On and off show the object's own flag, so a child of an inactive parent can read on
            // while its scripts do not run.
            Console.WriteLine($"  {o.name} {(o.activeSelf ? "on" : "off")} at {o.transform.position}{held}");
        }
        foreach (var pref in PlayerPrefs.entries)
        {
            Console.WriteLine($"  pref {pref.Key} = {pref.Value}");
        }
    }
}
