// The example host: does what Unity does with the game's scene (a GameObject with Main, a camera and
// the version label), runs the frames in real time and lets a person act by typed commands.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Help = "commands: show | click PATH | down PATH | up PATH | enter PATH | drag PATH DY | type PATH TEXT | wait SECONDS | net none|wifi|carrier | pause on|off | quit";

    /// <summary>What the game's scene holds: the camera, the version label and Main.</summary>
    public static void CreateScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject label = new GameObject("VisionText");
        label.AddComponent<VisionText>().text = label.AddComponent<Text>();
        new GameObject("Main").AddComponent<Main>();
    }

    public static void Main(string[] args)
    {
        CreateScene();

        // Lines are read on their own thread so the frames never stop; null marks the end of input.
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.Add(null);
        }) { IsBackground = true }.Start();

        Console.WriteLine(Help);
        var clock = Stopwatch.StartNew();
        double waitUntil = 0;
        while (true)
        {
            double frameStart = clock.Elapsed.TotalSeconds;
            Engine.Frame();
            string command;
            while (clock.Elapsed.TotalSeconds >= waitUntil && lines.TryTake(out command))
            {
                if (command == null || command.Trim() == "quit") return;
                double seconds = Run(command.Trim());
                if (seconds > 0) waitUntil = clock.Elapsed.TotalSeconds + seconds;
            }
            int rest = (int)((frameStart + 1.0 / 60 - clock.Elapsed.TotalSeconds) * 1000);
            if (rest > 0) Thread.Sleep(rest);
        }
    }

    /// <summary>Runs one command; gives the seconds to wait before the next one.</summary>
    static double Run(string command)
    {
        if (command == "") return 0;
        Console.WriteLine("> " + command);
        string[] parts = command.Split(new[] { ' ' }, command.StartsWith("type ") ? 3 : 2, StringSplitOptions.RemoveEmptyEntries);
        string verb = parts[0];
        string arg = parts.Length > 1 ? parts[1] : "";
        switch (verb)
        {
            case "show": Console.Write(Engine.Dump()); return 0;
            case "wait": return double.Parse(arg, System.Globalization.CultureInfo.InvariantCulture);
            case "net":
                Engine.SetReachability(arg == "wifi" ? NetworkReachability.ReachableViaLocalAreaNetwork
                    : arg == "carrier" ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.NotReachable);
                return 0;
            case "pause": Engine.Pause(arg == "on"); return 0;
            case "drag": // drag PATH DY: DY is the last word
                int cut = arg.LastIndexOf(' ');
                GameObject held = cut > 0 ? Engine.Find(arg.Substring(0, cut)) : null;
                if (held == null) Console.WriteLine("no active object at " + arg);
                else Engine.Drag(held, float.Parse(arg.Substring(cut + 1), System.Globalization.CultureInfo.InvariantCulture));
                return 0;
            case "click": case "down": case "up": case "enter": case "type":
                GameObject go = Engine.Find(arg);
                if (go == null) { Console.WriteLine("no active object at " + arg); return 0; }
                if (verb == "click") Engine.Click(go);
                else if (verb == "down") Engine.Down(go);
                else if (verb == "up") Engine.Up(go);
                else if (verb == "enter") Engine.Enter(go);
                else Engine.Type(go, parts.Length > 2 ? parts[2] : "");
                return 0;
            default: Console.WriteLine(Help); return 0;
        }
    }
}
