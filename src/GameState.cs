/*
 * Base for every screen. Game1 calls Enter with the content manager when a screen becomes current,
 * then Update and Render each frame, and Exit before replacing it. An Update result of 0 means
 * stay.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Graphics;


namespace WindowsGame1
{
    public abstract class GameState
    {
        public int score;

        protected ContentManager Content;

        public int hat = 0;

        public bool mutes = false;

        public int volume = 80;

        public GameState()
        {
        }

        public virtual void Enter(ContentManager cont)
        {
        }

        public virtual void Exit()
        {
        }

        public virtual int Update(GameTime gameTime)
        {
            return 0;
        }

        public virtual void Input()
        {
        }

        public virtual void Render(SpriteBatch spriteBatch)
        {
        }
    }
}
