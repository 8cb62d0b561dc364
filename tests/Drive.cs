using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's own scenes with its typed commands, from fresh player prefs.</summary>
public abstract class Drive
{
    protected readonly StringWriter output = new StringWriter();

    protected Drive()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
    }

    protected static void Open(string scene)
    {
        Scenes.Open(scene);
        Run("wait 0.02");
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static GameObject Find(string name) => Host.FindAny(name);
    protected static T Get<T>(string name) => Host.FindAny(name).GetComponent<T>();
}
