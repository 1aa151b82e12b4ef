// The start: does Unity's part for the game. Registers the scenes, loads Intro, runs frames (about 30 a
// second, paced to the clock) and reads one command a line from standard input (see Commands).
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Engine.QuitRequested += () => Console.WriteLine("Quit");
        Scenes.Start();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Commands.Queue(line);
            }
            Commands.Queue("quit");
        });
        reader.IsBackground = true;
        reader.Start();
        const float step = 1f / 30f;
        Stopwatch clock = Stopwatch.StartNew();
        double next = 0;
        while (!Engine.HasQuit && !Commands.Finished)
        {
            Commands.RunPending();
            Engine.Step(step);
            next += step;
            double wait = next - clock.Elapsed.TotalSeconds;
            if (wait > 0)
            {
                Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
        }
        Engine.Shutdown();
        return 0;
    }
}
