using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Clears what one test leaves behind: saved ints, the scripts' statics, time and screen.</summary>
static class World
{
    public static void Reset()
    {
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

    public static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 30); i++)
        {
            Engine.RunFrame(1 / 30f);
        }
    }
}
