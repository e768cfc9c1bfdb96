using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

// Each test opens a real game window, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsGame1.Tests
{
    /// <summary>
    /// Plays the real Game1 as a person would: Run() on the test's thread, while a background
    /// task drives its window with xdotool and reads its fields. SDL's events are pumped only
    /// inside Run's loop, so input reaches the game no other way.
    /// </summary>
    class Player
    {
        public readonly Game1 Game = new Game1();
        string window;

        public static void Play(string bestScore, Action<Player> script)
        {
            File.WriteAllText("config.txt", bestScore);
            var player = new Player();
            Exception failure = null;
            Task.Run(() =>
            {
                try
                {
                    player.window = Xdo("search --sync --name \"Ok, Featuring Rammus\"").Split('\n')[0];
                    Xdo("windowfocus --sync " + player.window);
                    Xdo($"mousemove --window {player.window} 400 300");
                    script(player);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    player.Game.Exit();
                }
            });
            using (player.Game)
                player.Game.Run();
            // MonoGame runs one game a process. A closed game leaves its GL context for the next game
            // to delete after SDL has started again, which crashes, so it is left alone; and the
            // sound system it shut down still reads as ready, so it is marked as never started.
            ((IList)StaticField(typeof(GraphicsDevice), "_disposeContexts").GetValue(null)).Clear();
            var sound = StaticField(typeof(SoundEffect), "_systemState");
            sound.SetValue(null, Enum.ToObject(sound.FieldType, 0));
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public GameState State => (GameState)Field(Game, "currentState");

        public string Screen => State.GetType().Name;

        /// <summary>
        /// A press and release within one frame is never seen, so each is held down a while.
        /// </summary>
        public void Press(string key) => Xdo($"keydown {key} sleep 0.2 keyup {key}");

        public void Click(int x, int y, double hold = 0.2) =>
            Xdo($"mousemove --window {window} {x} {y} sleep 0.1 mousedown 1 sleep {hold} mouseup 1 sleep 0.1");

        /// <summary>
        /// Goes from the title screen to the hub.
        /// </summary>
        public void Enter()
        {
            Assert.Equal("state_MainMenu", Screen);
            Press("Return");
            WaitFor("state_IntroState");
        }

        public void WaitFor(string screen, int seconds = 10) => Until(() => Screen == screen, seconds, screen);

        public void Until(Func<bool> done, int seconds = 10, string what = "the condition")
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds > seconds)
                    throw new TimeoutException($"waited {seconds} s for {what}, on {Screen}");
                Thread.Sleep(15);
            }
        }

        public static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        public static void SetField(object owner, string name, object value) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);

        static FieldInfo StaticField(Type owner, string name) =>
            owner.GetField(name, BindingFlags.Static | BindingFlags.NonPublic);

        static string Xdo(string args)
        {
            var start = new ProcessStartInfo("xdotool", args) { RedirectStandardOutput = true };
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("xdotool " + args + " failed");
                return output;
            }
        }
    }
}
