using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game at the Menu and reads commands until the game quits or the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "cargame", "PlayerPrefs.txt");
        Game.Start(prefs);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            Game.Command(line);
        }
    }
}
