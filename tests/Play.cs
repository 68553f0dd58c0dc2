/*
 * Gives each test a fresh game and a small vocabulary for driving it. Say feeds command strings to
 * Game and captures what it prints, and the other helpers read the live object list, the scene
 * name and the car tagged Player.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a new game at the Menu, from empty prefs, through the start's own scenes.
/// </summary>
public abstract class Play
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts the game anew.
    /// </summary>
    protected Play()
    {
        Game.Start(null);
    }

    /// <summary>
    /// Runs the commands and returns what the game printed.
    /// </summary>
    protected static string Say(params string[] commands)
    {
        // Console output is process-wide, which is also why test parallelization is turned off. It
        // is restored in finally, so a throwing command leaves no later output captured.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Game.Command(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static int Count(string text, string part)
    {
        // Splitting gives one more piece than there are matches: "a x b x" split on "x" gives 3
        // pieces, so the count is 2.
        return text.Split(part).Length - 1;
    }

    protected static GameObject Get(string name)
    {
        // Throws if no object has that name; inactive objects also match.
        return Engine.objects.First(o => o.name == name);
    }

    protected static bool Shown(string name)
    {
        // An object counts as shown only when it is itself active, whatever its parents are.
        return Engine.objects.Any(o => o.name == name && o.activeSelf);
    }

    protected static string TextOf(string name)
    {
        return Get(name).GetComponent<Text>().text;
    }

    protected static string Scene
    {
        get { return SceneManager.current; }
    }

    protected static Vector3 Car
    {
        // Car and Heading both read the object tagged Player.
        get { return GameObject.FindGameObjectWithTag("Player").transform.position; }
    }

    protected static float Heading
    {
        get { return GameObject.FindGameObjectWithTag("Player").transform.rotation.eulerAngles.y; }
    }
}
