// The start: runs the game in real time from the src/ folder, taking commands from standard
// input (frames N, seconds S, down KEY, up KEY, tap KEY, axis NAME V, mouse B 1|0, show, quit).
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace UnityPlayer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            BlockingCollection<string> lines = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();
            Player player = new Player();
            player.Boot();
            while (!Application.isQuitting)
            {
                string line;
                if (lines.TryTake(out line))
                {
                    Console.Write(player.Execute(line));
                }
                else if (lines.IsCompleted)
                {
                    break;
                }
                else
                {
                    player.Frame();
                }
            }
            return 0;
        }
    }
}
