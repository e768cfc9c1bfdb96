/*
 * Each test hands Player.Play a script that writes a stored best score to config.txt, then drives
 * the live game by clicking screen coordinates and pressing keys. After each input the script
 * waits until the current screen's type name matches. It then asserts on the screen's fields, read
 * directly or through reflection, and on config.txt. Every script calls Enter first, because Enter
 * asserts that the title screen is showing.
 */
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace WindowsGame1.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void TitleEnterOpensTheHubWhoseButtonsOpenEachScreen()
        {
            // "0" is the stored best, so any run with a positive score beats it.
            Player.Play("0", p =>
            {
                p.Enter();
                // The hub's buttons are identified here only by where they are clicked and by the
                // screen that opens next.
                p.Click(667, 55);
                p.WaitFor("state_Profile");
                p.Click(236, 53);
                p.WaitFor("state_IntroState");
                p.Click(748, 55);
                p.WaitFor("state_Options");
                p.Click(576, 55);
                p.WaitFor("state_shop");
                p.Click(667, 55);
                p.WaitFor("state_Profile");
                p.Click(236, 53);
                p.WaitFor("state_IntroState");
                p.Click(397, 42);
                p.WaitFor("state_Game");
            });
        }

        [Fact]
        public void SpaceJumpsAndATowerEndsTheRunKeepingTheBestScore()
        {
            Player.Play("0", p =>
            {
                p.Enter();
                p.Click(397, 42);
                p.WaitFor("state_Game");
                var run = (state_Game)p.State;
                // The local function reads the private field on each call, so Until polls a fresh
                // position every time.
                Vector2 Hero() => (Vector2)Player.Field(run, "rammus_position");

                p.Press("space");
                // The screen's Y axis grows downward, so a Y below 285 means the hero has risen;
                // 285 is the resting height the landing returns to.
                p.Until(() => Hero().Y < 285, 2, "the jump");
                p.Until(() => Hero().Y == 285, 3, "the landing");

                // No more input is sent, so the run has up to 20 s to end by itself.
                p.WaitFor("state_EndGame", 20);
                Assert.True(run.SCORE > 0);
                Assert.Equal(run.SCORE, p.Game.GameScore);
                // The run beat the stored "0", so the file now holds the run's score as text.
                Assert.Equal(run.SCORE.ToString(), File.ReadAllText("config.txt"));

                // Replay starts a run that does not beat the stored best.
                File.WriteAllText("config.txt", "99999");
                p.Click(700, 457);
                p.WaitFor("state_Game");
                // Replay makes a new state_Game, so the score is read from the new instance.
                run = (state_Game)p.State;
                p.WaitFor("state_EndGame", 20);
                Assert.Equal(run.SCORE, p.Game.GameScore);
                Assert.Equal("99999", File.ReadAllText("config.txt"));
            });
        }

        [Fact]
        public void EndScreenShowsTheScoreAndHomeGoesToTheTitle()
        {
            Player.Play("0", p =>
            {
                p.Enter();
                p.Click(397, 42);
                p.WaitFor("state_EndGame", 20);
                Assert.Equal(p.Game.GameScore, p.State.score);
                p.Click(576, 457);
                p.WaitFor("state_MainMenu");
            });
        }

        [Fact]
        public void ProfileShowsTheBestScoreWithTheBadgeOfItsBand()
        {
            Player.Play("0", p =>
            {
                p.Enter();
                // 1099 and 1100 test both sides of the bronze–silver boundary; each later pair
                // checks one value for a higher badge.
                foreach (var (best, badge) in new[] { (1099, "bronze"), (1100, "silver"), (1500, "gold"), (1800, "platinum"), (2200, "diamond") })
                {
                    // The file is rewritten before each visit, and the assertions expect the
                    // profile to show the new value when it opens.
                    File.WriteAllText("config.txt", best.ToString());
                    p.Click(667, 55);
                    p.WaitFor("state_Profile");
                    Assert.Equal(best, p.State.score);
                    // The loaded badge texture is identified by its Name.
                    Assert.Equal(badge, ((Texture2D)Player.Field(p.State, "badge")).Name);
                    p.Click(236, 53);
                    p.WaitFor("state_IntroState");
                }
            });
        }

        [Fact]
        public void ShopSetsTheHatForTheRankAndKeepsItForTheNextRun()
        {
            // 1100 is the best score that the previous test shows earns silver.
            Player.Play("1100", p =>
            {
                p.Enter();
                p.Click(576, 55);
                p.WaitFor("state_shop");
                var shop = p.State;

                p.Click(110, 210);
                Assert.Equal(1, shop.hat);
                // The gold slot stays locked at 1100.
                p.Click(300, 210);
                Assert.Equal(1, shop.hat);
                p.Click(720, 402);
                Assert.Equal(5, shop.hat);
                p.Click(78, 402);
                Assert.Equal(0, shop.hat);
                // The hat goes back to 1 so that the checks after reopening expect 1.
                p.Click(110, 210);

                // Opened again, the shop still holds the hat, and leaving it keeps it.
                p.Click(748, 55);
                p.WaitFor("state_Options");
                p.Click(576, 55);
                p.WaitFor("state_shop");
                Assert.Equal(1, p.State.hat);
                p.Click(397, 42);
                p.WaitFor("state_Game");
                Assert.Equal(1, p.State.hat);
            });
        }

        [Fact]
        public void OptionsStepTheVolumeWithinItsRangeAndMuteReachesTheRun()
        {
            Player.Play("0", p =>
            {
                // Waiting 300 ms keeps each click past the 0.2 s cooldown.
                void Step(int x, int y)
                {
                    // Clicks closer than the screen's 0.2 s cooldown are ignored.
                    Thread.Sleep(300);
                    p.Click(x, y, 0.1);
                }

                // Setting the game's field before Options opens makes the screen start at 90.
                Player.SetField(p.Game, "volume", 90);
                p.Enter();
                p.Click(748, 55);
                p.WaitFor("state_Options");
                Step(675, 200);
                Assert.Equal(100, p.State.volume);
                Step(675, 200);
                // Steps are 10, and the volume stays at 100 however often it is raised.
                Assert.Equal(100, p.State.volume);
                Step(555, 200);
                Assert.Equal(90, p.State.volume);

                p.Click(667, 55);
                p.WaitFor("state_Profile");
                p.Click(236, 53);
                p.WaitFor("state_IntroState");
                // Going through the profile and back reopens Options, so it picks up the new value
                // of 10.
                Player.SetField(p.Game, "volume", 10);
                p.Click(748, 55);
                p.WaitFor("state_Options");
                Step(555, 200);
                Assert.Equal(0, p.State.volume);
                Step(555, 200);
                // The volume stays at 0 however often it is lowered.
                Assert.Equal(0, p.State.volume);
                Step(616, 285);
                Assert.True(p.State.mutes);

                p.Click(397, 42);
                p.WaitFor("state_Game");
                // The run gets the chosen volume and mute, and the end screen then carries them
                // too.
                Assert.Equal((0, true), (p.State.volume, p.State.mutes));
                p.WaitFor("state_EndGame", 20);
                Assert.Equal((0, true), (p.State.volume, p.State.mutes));
            });
        }
    }
}
