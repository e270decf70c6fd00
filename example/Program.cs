using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene, runs one frame, then plays the commands read from standard input,
/// one a line, printing the state after each.
/// </summary>
public static class Program
{
    const float Frame = 0.1f;

    /// <summary>Each object shown: its name, its label and its animator's death parameter.</summary>
    static readonly string[][] Shown =
    {
        new[] { "thePlayer", "Canvas/Playercount", "isdead" },
        new[] { "theEnemy", "Canvas/Enemycount", "enemydead" },
        new[] { "theEnemy1", "Canvas/Enemy1count", "enemy1dead" },
        new[] { "theEnemy2", "Canvas/Enemy2count", "enemy2dead" },
    };

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scene.Load();
        FrameLoop.Step(Frame);
        Console.WriteLine(State());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Play(line) ?? State());
    }

    /// <summary>Plays one command as the engine would; returns what is wrong with it, or null.</summary>
    public static string Play(string line)
    {
        try
        {
            switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                case ["drag", var x, var y]:
                    Input.mousePosition = new Vector3(Number(x), Number(y), 0);
                    GameObject.Find("thePlayer").SendMessage("OnMouseDrag");
                    return null;
                case ["touch", var a, var b]:
                    return Both(a, b, "OnTriggerEnter2D", o => o.GetComponent<Collider2D>());
                case ["hit", var a, var b]:
                    return Both(a, b, "OnCollisionEnter2D", o => new Collision2D { gameObject = o });
                case ["wait", var seconds]:
                    for (int i = (int)Math.Round(Number(seconds) / Frame); i > 0; i--) FrameLoop.Step(Frame);
                    return null;
            }
        }
        catch (FormatException) { }
        return "unknown command: " + line;
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Sends the message to each of the two objects, with what stands for the other.</summary>
    static string Both(string a, string b, string message, Func<GameObject, object> other)
    {
        GameObject first = GameObject.Find(a), second = GameObject.Find(b);
        if (first == null || second == null) return "not in the scene: " + (first == null ? a : b);
        first.SendMessage(message, other(second));
        second.SendMessage(message, other(first));
        return null;
    }

    static string State() => $"time {Time.time:0.##}" + string.Concat(Shown.Select(s => "\n" + Describe(s[0], s[1], s[2])));

    static string Describe(string name, string label, string dead)
    {
        GameObject shown = GameObject.Find(name);
        if (shown == null) return name + " gone";
        GameObject text = GameObject.Find(label);
        Animator animator = shown.GetComponent<Animator>();
        return $"{name} {Show(shown.transform.position)} \"{text.GetComponent<Text>().text}\" at {Show(text.transform.position)}"
            + $" isattack={animator.GetBool("isattack")} {dead}={animator.GetBool(dead)}";
    }

    static string Show(Vector3 v) => $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})";
}
