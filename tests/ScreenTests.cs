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
    }
}
