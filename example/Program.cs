// Starts the game in a console: each line of standard input is one command (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null) Host.Run(line);
    }
}
