using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the part of the Unity player: starts at the title and runs frames with the keys that
/// each line of input holds, then prints the state a player would see.
/// </summary>
public static class Program
{
    static void Main()
    {
        Scenes.Register();
        Engine.Play("Menu");
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            bool counted = int.TryParse(words.FirstOrDefault(), out int frames);
            Run(counted ? frames : 1, words.Skip(counted ? 1 : 0).ToArray());
            Console.WriteLine(State());
        }
    }

    /// <summary>Runs that many frames with these keys held, or fewer if the game quits.</summary>
    public static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames && !Application.hasQuit; i++)
        {
            Engine.Frame(keys);
        }
    }

    static string State()
    {
        string state = Time.time.ToString("0.00", CultureInfo.InvariantCulture);
        var cirno = GameObject.Find("Cirno");
        if (cirno != null)
        {
            var animator = cirno.GetComponent<Animator>();
            state += $" Cirno {(Vector2)cirno.transform.position}" +
                string.Concat(new[] { "LookUp", "Move", "MoveUp" }.Select(name => $" {name} {animator.GetBool(name)}"));
        }
        var camera = Camera.main;
        if (camera != null)
        {
            state += $" camera {(Vector2)camera.transform.position} size {camera.orthographicSize}";
        }
        return state;
    }
}
