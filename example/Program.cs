// The example program does the engine's part: it builds the game's two scenes, runs frames on the
// engine's stand-in and passes on what the user types, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Main reads until standard input ends, and Run handles one line at a time; every command works on
/// whichever scene was loaded last, through PlayerPrefs, Engine and GameObject.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every simulated frame advances the clock by 1/30 s, and Wait turns a span of seconds into a
    /// count of these frames.
    /// </summary>
    public const float FrameLength = 1 / 30f;

    public static void Main()
    {
        // The scenes have to be registered before any Load, because Load finds a scene by its
        // name; "Main Menu" is registered second, so it gets build index 1.
        Scenes.Register();
        Engine.Load("Main Menu");
        string line;
        // The loop ends when ReadLine returns null at the end of input, so the program stops once
        // the piped commands run out.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // Only the space character separates words, and runs of spaces collapse because empty
        // entries are dropped; a tab stays part of a word.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word begins with # are skipped without any output.
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        // The rest of the line is joined back with single spaces, so "load Main   Menu" becomes
        // "Main Menu", which lets a scene or object name contain spaces.
        string rest = string.Join(" ", words.Skip(1));
        // A missing word throws IndexOutOfRangeException and a bad number throws FormatException;
        // the catch below prints either one together with the whole line, and the loop carries on
        // with the next command.
        try
        {
            switch (words[0])
            {
                case "set":
                    // The value is parsed with the current culture, and any words after the third
                    // are ignored.
                    PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                    break;
                case "get":
                    Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
                    break;
                case "load":
                    if (!Engine.Load(rest))
                    {
                        Console.WriteLine("no scene named " + rest);
                    }
                    break;
                case "wait":
                    // The invariant culture makes "0.5" parse the same way on every machine.
                    Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "send":
                    // The fourth word is optional, and when it is absent Send passes no argument
                    // at all.
                    Send(words[1], words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "show":
                    Show(rest);
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot do \"" + line + "\": " + e.Message);
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds × 30, rounded; for example, "wait 1" runs 30 frames, while
        // "wait 0.01" gives 0.3, which rounds to 0, so no frame runs.
        for (int i = 0; i < Math.Round(seconds / FrameLength); i++)
        {
            Engine.RunFrame(FrameLength);
        }
    }

    /// <summary>The active object of that name, else the first one that is not active.</summary>
    public static GameObject Lookup(string name)
    {
        GameObject found = GameObject.Find(name) ?? Engine.Find(name);
        // When no object matches, the message is printed here, and every caller just returns on
        // null without printing anything more.
        if (found == null)
        {
            Console.WriteLine("no object named " + name);
        }
        return found;
    }

    /// <summary>
    /// Sends the message as a touch, a trigger or a wired button would. A number is converted to
    /// the method's parameter; a name gives that object, or its component where the method takes one.
    /// </summary>
    private static void Send(string name, string message, string arg)
    {
        // Unlike Lookup, this accepts only an active target, so a message never reaches a hidden
        // object.
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object named " + name);
            return;
        }
        object value = null;
        if (arg != null)
        {
            // The parameter type comes from the first behaviour on the target whose method of that
            // name takes exactly one parameter; Engine.Method also returns methods that take none,
            // and the Where filters those out. With no match the type is object.
            Type type = target.GetComponents<MonoBehaviour>()
                .Select(b => Engine.Method(b, message))
                .Where(m => m != null && m.GetParameters().Length == 1)
                .Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault() ?? typeof(object);
            float number;
            if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                // A number becomes a boxed float for an object parameter, and otherwise it is
                // converted: "2.7" sent to an int parameter becomes 3, while a Component parameter
                // throws InvalidCastException, which Run reports.
                value = type == typeof(object) ? number : Convert.ChangeType(number, type);
            }
            else
            {
                // A word that is not a number is read as an object name, and Lookup lets this
                // object be inactive.
                GameObject argument = Lookup(arg);
                if (argument == null)
                {
                    return;
                }
                // A parameter whose type is a Component gets that component of the named object,
                // or null if the object has none; any other parameter type gets the GameObject
                // itself.
                value = typeof(Component).IsAssignableFrom(type) ? argument.GetComponent(type) : argument;
            }
        }
        target.SendMessage(message, value);
    }

    private static void Show(string name)
    {
        GameObject shown = Lookup(name);
        if (shown == null)
        {
            return;
        }
        // A reported line reads, for example, "sc1 active position (100.0, 0.0, 10.0) scale …",
        // with each vector printed to one decimal place.
        string line = name + (shown.activeInHierarchy ? " active" : " inactive")
            + " position " + shown.transform.position + " scale " + shown.transform.localScale;
        TextMesh text = shown.GetComponent<TextMesh>();
        if (text != null)
        {
            // Newlines are escaped so the whole report stays on one output line, and a null text
            // prints as "".
            line += " text \"" + (text.text ?? "").Replace("\n", "\\n") + "\"";
        }
        if (shown.renderer != null && shown.renderer.material != null)
        {
            line += " material " + shown.renderer.material.name;
        }
        Console.WriteLine(line);
    }
}
