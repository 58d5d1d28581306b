// The start: loads a scene and plays it with the commands read from standard input, a command a line.
//   dotnet run --project example [old] [--desktop] [--screen WxH]
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Each flag is recognised wherever it appears among the arguments.
        bool old = Array.IndexOf(args, "old") >= 0, desktop = Array.IndexOf(args, "--desktop") >= 0;
        int width = 0, height = 0, screen = Array.IndexOf(args, "--screen");
        if (screen >= 0)
        {
            // The argument after --screen must look like 720x1280; a missing or malformed size
            // throws and ends the program.
            string[] size = args[screen + 1].Split('x');
            width = int.Parse(size[0]);
            height = int.Parse(size[1]);
        }
        var host = new Host(old, desktop, width, height);
        string line;
        // Reading stops when the game quits, including by a quit command, or when standard input
        // ends.
        while (!Engine.Stopped && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            // Numbers are parsed with the invariant culture, so "0.5" works under any locale. A
            // missing argument throws IndexOutOfRangeException.
            float N(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
            switch (w[0])
            {
                case "tap": host.Tap(N(1), N(2)); break;
                case "drag": host.Drag(N(1), N(2), N(3), N(4)); break;
                case "click": host.Click(N(1), N(2)); break;
                // The key name must match a KeyCode member exactly, or Enum.Parse throws.
                case "key": host.Key(Enum.Parse<KeyCode>(w[1])); break;
                case "wait": host.Wait(N(1)); break;
                case "push": host.Push(N(1), N(2)); break;
                case "pause": host.Pause(); break;
                case "resume": host.Resume(); break;
                case "show": Host.Show(Console.Out); break;
                case "quit": host.Quit(); break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        // When input ends first, this call still runs OnApplicationQuit and saves the preferences;
        // after a quit command it returns at once.
        host.Quit();
    }
}
