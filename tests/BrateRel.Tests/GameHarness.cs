using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using BrateRel.Player;
using BrateRel.vt.root;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BrateRel.Tests
{
    /// <summary>
    /// Boots the game as the player does, against the game server stand-in running in-process on a
    /// free local port (checking purchase receipts with the billing stand-in's store): a fresh
    /// persistent data folder (holding this test's Ralbenor account), the player's version and
    /// scenes, `--server` set on DebugRoot. Logs are kept for the test to read. Use one per test (in
    /// the "Unity" collection).
    /// </summary>
    public sealed class GameHarness : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "BrateRelTest" + Guid.NewGuid().ToString("N"));
        public readonly GameServer.Server Server = new GameServer.Server();
        public readonly ConcurrentQueue<string> Logs = new ConcurrentQueue<string>();
        private readonly TextWriter console = Console.Out;

        public GameHarness()
        {
            Reset();
            Directory.CreateDirectory(Data);
            Application.persistentDataPath = Data;
            Application.version = Program.Version;
            com.weltator.ralbenorplugin.Caller.AccountFile = Path.Combine(Data, "RalbenorAccount.txt");
            Server.State.VerifyReceipt = Unibiller.Verify;
            Scenes.Server = Server.Start(0);
            Console.SetOut(new LogWriter(Logs));
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Reset();
            Scenes.Server = null;
            Server.Stop();
            Directory.Delete(Data, true);
        }

        /// <summary>
        /// Starts the game (a new run of the app: the engine is reset, saved data stays) and steps
        /// until the title is open.
        /// </summary>
        public void Boot()
        {
            Reset();
            Scenes.RegisterAll();
            SceneManager.LoadScene("_Starter");
            PlayerLoop.Step(10);
        }

        /// <summary>
        /// Starts the game and taps start on the title.
        /// </summary>
        public void TapStart()
        {
            Boot();
            BrateRel.Player.Program.Click("TitleView.OnGamestart", null);
        }

        /// <summary>
        /// True while the home screen runs: the HomeManage scene is active and its HomeView exists.
        /// </summary>
        public bool AtHome
        {
            get { return SceneManager.GetActiveScene().name == "HomeManage" && GameObject.Find("HomeContextRoot/HomeView") != null; }
        }

        /// <summary>
        /// A user registered earlier who has finished the tutorial: the server knows the user and
        /// the device keeps its registration token, so the start logs in and goes home.
        /// </summary>
        public GameServer.User UserPastTutorial()
        {
            GameServer.User user = Server.State.Register();
            user.TutorialDone = true;
            PlayerPrefs.SetString("RegistToken_DEV", user.RegisterToken);
            PlayerPrefs.SetString("RegistSecret_DEV", user.RegisterSecret);
            PlayerPrefs.Save();
            return user;
        }

        /// <summary>
        /// Starts the game, taps start on the title and steps until the home screen runs (the
        /// HomeManage scene with its views, the loading dialog closed).
        /// </summary>
        public void ReachHome()
        {
            TapStart();
            if (!StepUntil(() => AtHome, 20))
            {
                throw new InvalidOperationException("home not reached:" + Environment.NewLine + string.Join(Environment.NewLine, Logs));
            }
            PlayerLoop.Step(30);
        }

        /// <summary>
        /// Steps frames until the condition holds, letting the server answer between frames; false
        /// when it still fails after the timeout.
        /// </summary>
        public bool StepUntil(Func<bool> condition, double seconds = 10)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                PlayerLoop.Step();
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// True once a log line containing the text was written.
        /// </summary>
        public bool Logged(string text)
        {
            return Logs.Any(l => l.Contains(text));
        }

        /// <summary>
        /// True once the game asked for the scene: it is the active scene, or, while no builder is
        /// registered for it, the engine logged that it couldn't be loaded.
        /// </summary>
        public bool AskedFor(string scene)
        {
            return SceneManager.GetActiveScene().name == scene || Logged("Scene '" + scene + "' couldn't be loaded");
        }

        // Keeps each line written to standard output (the engine's Debug.Log*: "[Log] text").
        private sealed class LogWriter : StringWriter
        {
            private readonly ConcurrentQueue<string> lines;

            public LogWriter(ConcurrentQueue<string> lines)
            {
                this.lines = lines;
            }

            public override void WriteLine(string value)
            {
                lines.Enqueue(value);
            }
        }

        /// <summary>
        /// A fresh engine, and the game's static state a run leaves behind (an open dialog or busy
        /// indicator, a maintenance mark, a tutorial race, a pending home request, the race and
        /// easy-hill singletons) cleared.
        /// </summary>
        private static void Reset()
        {
            PlayerLoop.Reset();
            Context.firstContext = null;
            NavigationDialogUtils.CloseCustomMessageBox();
            NavigationDialogUtils.StopActiveIndicator();
            DataMainService.ErrCode = 200;
            TutorialManageView.Tutorial = false;
            HomeBaseView.DbRequestIng = false;
            PlayManageSingleton.Instance().Reset();
            EasyHillManager.Instance().ResetEasyHillManager();
        }
    }
}
