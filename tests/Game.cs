// Starts the game as the player program does, from src/ with a fresh PlayerPrefs file, and runs
// the player's commands; the file the game writes is removed afterwards.
using System;
using System.Collections.Generic;
using System.IO;
using Assets.scripts;
using Assets.scripts.mediators;
using Assets.scripts.model;
using Assets.scripts.views;
using strange.extensions.context.impl;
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

        /// <summary>
        /// Runs frames until the condition holds, at most the given seconds.
        /// </summary>
        public void Until(Func<bool> condition, double seconds)
        {
            for (int i = 0; i < seconds * 60 && !condition(); i++) player.Frame();
            Assert.True(condition());
        }

        /// <summary>
        /// From the title, OK on the first slot: a new save, or the one that is there.
        /// </summary>
        public GameView NewGame()
        {
            Run("seconds 0.2", "tap Return", "tap Return", "tap Return");
            Until(() => All<GameView>().Count == 1, 2);
            Run("frames 1");
            return One<GameView>();
        }

        /// <summary>
        /// A save in slot 0, as an earlier run would have left it; restart to read it.
        /// </summary>
        public static void WriteSave(int money, int mapId, string items)
        {
            PlayerPrefs.SetString("saveTime0", "12:0:0 2026/12/13");
            PlayerPrefs.SetInt("saveMoney0", money);
            PlayerPrefs.SetInt("saveMapId0", mapId);
            PlayerPrefs.SetString("saveItem0", items);
        }

        /// <summary>
        /// From that save, into its level, until the supply station opens.
        /// </summary>
        public GameView ToStation(int money, int mapId, string items)
        {
            WriteSave(money, mapId, items);
            Restart();
            GameView view = NewGame();
            Until(() => All<BJZUIView>().Count == 1, 5);
            return view;
        }

        public static IGamePorxy GamePorxy
        {
            get { return (IGamePorxy)((MainContext)Context.firstContext).injectionBinder.GetInstance(typeof(IGamePorxy)); }
        }

        public static IMapPorxy MapPorxy
        {
            get { return (IMapPorxy)((MainContext)Context.firstContext).injectionBinder.GetInstance(typeof(IMapPorxy)); }
        }

        public static string Label(GameObject go)
        {
            return go.GetComponent<UILabel>().text;
        }

        public static GameObject Named(string name)
        {
            foreach (Transform t in All<Transform>())
            {
                if (t.name == name) return t.gameObject;
            }
            return null;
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
