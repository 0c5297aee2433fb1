using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an emptied scene and emptied PlayerPrefs, builds the host's scene, runs
/// its first frame and reads what is logged.
/// </summary>
public abstract class SceneTest
{
    StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
        Restart();
        Engine.Run(0.02f);
    }

    /// <summary>
    /// Builds the scene again, keeping what is saved; no frame has run yet.
    /// </summary>
    protected static void Restart()
    {
        Engine.Clear();
        Scene.Build();
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static bool Active(string name)
    {
        return GameObject.Find(name).activeSelf;
    }

    protected int Count(string text)
    {
        return Regex.Matches(log.ToString(), Regex.Escape(text)).Count;
    }
}
