// Starts the game as the player program does, from src/ with a fresh PlayerPrefs file, and runs
// the player's commands; the file the game writes is removed afterwards.
using System;
using System.Collections.Generic;
using System.IO;
using Assets.scripts;
using Assets.scripts.mediators;
using UnityEngine;
using UnityPlayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class Game : IDisposable
    {
        public readonly Player player = new Player();

        public Game()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "src", "ly.cd"))) dir = Path.GetDirectoryName(dir);
            Directory.SetCurrentDirectory(Path.Combine(dir, "src"));
            File.Delete(PlayerPrefs.FileName);
            GameBaseMediator.stop = false;
            MainRoot.inGame = false;
            player.Boot();
        }

        /// <summary>
        /// Runs the commands and returns what the last one printed.
        /// </summary>
        public string Run(params string[] commands)
        {
            string output = "";
            foreach (string command in commands) output = player.Execute(command);
            return output;
        }

        /// <summary>
        /// The game started over, as a new run of the program with the same PlayerPrefs file.
        /// </summary>
        public void Restart()
        {
            GameBaseMediator.stop = false;
            MainRoot.inGame = false;
            player.Boot();
        }

        public static List<T> All<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject root in EngineLoop.Roots()) Collect(root, found);
            return found;
        }

        private static void Collect<T>(GameObject go, List<T> found) where T : Component
        {
            if (!go.activeSelf) return;
            found.AddRange(go.GetComponents<T>());
            for (int i = 0; i < go.transform.childCount; i++) Collect(go.transform.GetChild(i).gameObject, found);
        }

        public static T One<T>() where T : Component
        {
            List<T> found = All<T>();
            Assert.Single(found);
            return found[0];
        }

        public void Dispose()
        {
            List<Exception> errors = new List<Exception>(EngineLoop.errors);
            EngineLoop.Reset();
            File.Delete(PlayerPrefs.FileName);
            PlayerPrefs.Reload();
            Assert.Empty(errors);
        }
    }
}
