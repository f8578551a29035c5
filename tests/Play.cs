using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's host afresh in a temporary data folder, as a new program would start,
/// and drives it with the host's commands.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly string Folder = Directory.CreateTempSubdirectory().FullName;

    protected Play()
    {
        Application.persistentDataPath = Folder;
        PlayerUpgrade.HighestScore = 0;
        GameEventManager.Min_Time = GameEventManager.Min_Time_E = GameEventManager.Min_Time_H = 0.0f;
        ButtonScript.Difficults = 0;
        Host.Start();
    }

    public void Dispose()
    {
        Directory.Delete(Folder, true);
    }

    protected static void Run(params string[] Lines)
    {
        foreach (string Line in Lines)
        {
            Assert.Equal("", Host.Command(Line));
        }
    }

    protected static GameObject Find(string Name)
    {
        return GameObject.Find(Name);
    }

    protected static T Get<T>(string Name)
    {
        return GameObject.Find(Name).GetComponent<T>();
    }

    protected static string Label(string Name)
    {
        return Get<Text>(Name).text;
    }
}
