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
            Player.Play("0", p =>
            {
                p.Enter();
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
        public void ShopSetsTheHatForTheRankAndKeepsItForTheNextRun()
        {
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
                void Step(int x, int y)
                {
                    // Clicks closer than the screen's 0.2 s cooldown are ignored.
                    Thread.Sleep(300);
                    p.Click(x, y, 0.1);
                }

                Player.SetField(p.Game, "volume", 90);
                p.Enter();
                p.Click(748, 55);
                p.WaitFor("state_Options");
                Step(675, 200);
                Assert.Equal(100, p.State.volume);
                Step(675, 200);
                Assert.Equal(100, p.State.volume);
                Step(555, 200);
                Assert.Equal(90, p.State.volume);

                p.Click(667, 55);
                p.WaitFor("state_Profile");
                p.Click(236, 53);
                p.WaitFor("state_IntroState");
                Player.SetField(p.Game, "volume", 10);
                p.Click(748, 55);
                p.WaitFor("state_Options");
                Step(555, 200);
                Assert.Equal(0, p.State.volume);
                Step(555, 200);
                Assert.Equal(0, p.State.volume);
                Step(616, 285);
                Assert.True(p.State.mutes);

                p.Click(397, 42);
                p.WaitFor("state_Game");
                Assert.Equal((0, true), (p.State.volume, p.State.mutes));
                p.WaitFor("state_EndGame", 20);
                Assert.Equal((0, true), (p.State.volume, p.State.mutes));
            });
        }
    }
}
