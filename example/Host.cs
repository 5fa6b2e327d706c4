using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The host's part: starts the GamePlay scene, runs its frames, carries out a typed command and
/// tells what the screen shows.
/// </summary>
public static class Host
{
    const float Tick = 0.02f;

    public static void Start()
    {
        Engine.Clear();
        Engine.Scenes["GamePlay"] = GamePlay.Build;
        GamePlay.Build();
        Step();
    }

    /// <summary>One frame; a scene that it loaded starts in a second one.</summary>
    static void Step()
    {
        Engine.Frame(Tick);
        if (!GameManager.instance)
            Engine.Frame(Tick);
    }

    public static string Do(string line)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return Screen();
        var arg = words.Length > 1 ? words[1].Trim() : "";
        var note = !GameManager.instance ? "nothing to play here" : words[0] switch
        {
            "tap" => Tap(arg),
            "touch" => WithPlayer(arg, (player, target) =>
            {
                player.transform.position = target.transform.position;
                target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
            }),
            "leave" => WithPlayer(arg, (player, target) =>
            {
                player.transform.position = target.transform.position + new Vector3(50, 0, 0);
                target.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
            }),
            "crash" => WithPlayer(arg, (player, target) => target.SendMessage("OnCollisionEnter", new Collision(player))),
            "hit" => WithPlayer(arg, (player, target) => GameObject.Find("PlayerBullets").SendMessage("OnParticleCollision", target)),
            "press" => Press(arg),
            "throttle" => Number(arg, x => GameManager.instance.PlaneForward(x)),
            "wait" => Number(arg, Wait),
            _ => "unknown command: " + words[0],
        };
        if (words[0] != "wait")
            Step();
        return (note == null ? "" : note + Environment.NewLine) + Screen();
    }

    static string Tap(string method)
    {
        foreach (var target in new Component[] { GameManager.instance.GetComponent<UIManager1>(), GameManager.instance })
        {
            var m = target.GetType().GetMethod(method, Type.EmptyTypes);
            if (m != null && m.DeclaringType == target.GetType())
            {
                m.Invoke(target, null);
                return null;
            }
        }
        return "no button does " + method;
    }

    static string WithPlayer(string name, Action<GameObject, GameObject> act)
    {
        var player = GameManager.instance.activePlayer;
        var target = GameObject.Find(name);
        if (!player.activeInHierarchy)
            return "no player in play";
        if (!target)
            return "nothing named " + name + " here";
        act(player, target);
        return null;
    }

    static string Press(string button)
    {
        if (!GameObject.Find(button))
            return "no " + button + " button on screen";
        CrossPlatformInputManager.SetButtonDown(button);
        return null;
    }

    static string Number(string text, Action<float> act)
    {
        if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var x))
            return "not a number: " + text;
        act(x);
        return null;
    }

    static void Wait(float seconds)
    {
        for (float t = 0; t < seconds; t += Tick)
            Step();
    }

    public static string Screen()
    {
        var gm = GameManager.instance;
        if (!gm)
            return "MainMenu: not part of this project; the scene is empty";
        var ui = gm.GetComponent<UIManager1>();
        var player = gm.activePlayer;
        var canvas = GameObject.Find("Canvas").transform;
        var shown = Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild).Where(d => d.gameObject.activeSelf)
            .Select(d => d.name + (d.childCount == 0 ? "" : "[" + string.Join(", ", Enumerable.Range(0, d.childCount)
                .Select(d.GetChild).Where(c => c.gameObject.activeSelf).Select(c => c.name)) + "]"));
        var text = ui.gameWinDailog.gameObject.activeSelf ? ui.rewardText.text : ui.missionDailog.gameObject.activeSelf ? ui.missionText.text : null;
        return $"level {gm.currentLevel} | player {player.name}{(player.activeSelf ? "" : " (hidden)")}"
            + $" | objective {Math.Min(gm.objCount + 1, gm.levelObj.Length)} of {gm.levelObj.Length}: {gm.activeObjective.name}"
            + $" | screen: {string.Join(", ", shown)}{(text == null ? "" : " | \"" + text + "\"")}"
            + $" | coins {PlayerPrefs.GetInt("Coins")} | time x{Time.timeScale.ToString(CultureInfo.InvariantCulture)}";
    }
}
