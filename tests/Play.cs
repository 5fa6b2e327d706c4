/*
 * Base for both test classes: each test gets a fresh Play, whose constructor clears PlayerPrefs,
 * resets the platform and routes console output into log, then drives the game through the static
 * Host.Start and Host.Do. Parallel runs are off because GameManager.instance, PlayerPrefs and the
 * redirected console are shared by the whole process.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's GamePlay scene by its console commands; each test starts anew.</summary>
public abstract class Play
{
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.LinuxPlayer;
        System.Console.SetOut(log);
    }

    protected static GameManager Gm => GameManager.instance;
    protected static UIManager1 Ui => Gm.GetComponent<UIManager1>();
    protected static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Matches exact names, so spawned copies are counted as "Blast(Clone)".
    /// </summary>
    protected static int Count(string name) => Engine.objects.Count(g => g.name == name);

    protected static void Start(int level)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        Host.Start();
    }

    /// <summary>Starts the level and closes its opening dialogs: play runs.</summary>
    protected static void Begin(int level)
    {
        Start(level);
        Do("tap HelpOK", "tap CloseStartStoryDailog", "tap DeActiveMissionDailog");
    }

    protected static string Do(params string[] lines)
    {
        // Returns the screen text of the last line only, or null when no lines are given.
        string screen = null;
        foreach (var line in lines)
            screen = Host.Do(line);
        return screen;
    }

    protected static void KillGroup(string vehicle = "EnemyCar") =>
        Do("hit Enemy1", "hit Enemy1", "hit Enemy2", "hit Enemy2", "hit " + vehicle, "hit " + vehicle);

    /// <summary>
    /// Checks activeSelf only, so an object under an inactive parent still counts as shown.
    /// </summary>
    protected static bool Shown(Transform t) => t.gameObject.activeSelf;
}
