using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears what one test leaves behind (the scene, saved ints, the scripts' statics, time and
/// screen) and plays the example's commands.
/// </summary>
static class World
{
    /// <summary>What the scripts and stand-ins wrote since the last Reset.</summary>
    public static StringWriter log;

    public static void Reset()
    {
        Scenes.Register();
        Engine.Load("Main Menu");
        Console.SetOut(log = new StringWriter());
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Screen.width = 800;
        Screen.height = 480;
        foreach (Type type in typeof(Game).Assembly.GetTypes())
        {
            if (type.IsNested)
            {
                continue;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
            type.TypeInitializer?.Invoke(null, null);
        }
    }

    public static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    public static GameObject Get(string name)
    {
        return Program.Lookup(name);
    }

    public static T Get<T>(string name)
    {
        return Get(name).GetComponent<T>();
    }

    /// <summary>Starts level n and runs its first frames.</summary>
    public static void StartLevel(int n)
    {
        Play("set level " + n, "load Gameplay", "wait 0.1");
    }

    /// <summary>Starts level 1 and passes its one ring.</summary>
    public static void WinLevel1()
    {
        StartLevel(1);
        Play("send circle1 OnTriggerEnter bike", "wait 0.1");
    }

    public static bool Active(string name)
    {
        return Get(name).activeInHierarchy;
    }

    public static string Text(string name)
    {
        return Get<TextMesh>(name).text;
    }
}
