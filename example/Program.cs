using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: builds the scene, then reads one command a line from standard input and prints what
/// it does. The data folder is GAME_DATA_PATH (default: "data" here).
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Scene.Build();
        Console.WriteLine(Commands.Panels());
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "" || line.StartsWith("#"))
                continue;
            Console.WriteLine("> " + line);
            try
            {
                Console.WriteLine(Commands.Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }
}
