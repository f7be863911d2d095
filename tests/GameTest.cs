using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays through the start's own scenes and commands, from a reset engine with its own
// PlayerPrefs file, and reads what the game logged.
public abstract class GameTest : IDisposable
{
    protected readonly string prefs = Path.GetTempFileName();
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
    }

    protected void Start(string scene, params string[] commands)
    {
        Play.Begin(scene, prefs);
        Do(commands);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Play.Command(command);
    }

    protected static GUIManager Gui => GUIManager.Instance;
    protected static GameManager.MainStates State => GameManager.Instance.mainstate;
    protected static DeerAI Deer(string name) => GameObject.Find(name).GetComponent<DeerAI>();
    protected static int DeerState(string name) => GameObject.Find(name).GetComponent<Animator>().GetInteger("DeerState");

    public void Dispose()
    {
        File.Delete(prefs);
    }
}
