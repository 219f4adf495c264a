using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: builds the first scene (Intro unless an argument names another) and runs the game
/// from commands on standard input. PLAYER_DATA names the folder that holds Salvado.dat.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("PLAYER_DATA");
        if (string.IsNullOrEmpty(data))
        {
            data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AirHockey");
        }
        Directory.CreateDirectory(data);
        Host.DataPath = data;
        Scenes.RegisterAll();
        Host.Load(args.Length > 0 ? args[0] : "Intro");
        Shell.Run(Console.In);
    }
}
