/*
 * Shows the defeat screen. On entry it plays a one-shot sound unless muted. Each frame, Update
 * hit-tests the mouse against two boxes along the bottom edge, and Render draws the background, a
 * highlight over the hovered box and the inherited score as sprite digits. Update and Render share
 * state only through bHome and bReplay, so Render shows the hover result of the latest Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WindowsGame1
{
    class state_EndGame : GameState
    {
        private Texture2D endgame_background;
        private Texture2D numbers;
        private Texture2D home;
        private Texture2D replay;

        /// <summary>
        /// Update sets these on each frame the pointer is inside the matching box and clears them
        /// when it leaves. Render reads them to choose which highlight to draw.
        /// </summary>
        private bool bHome = false;
        private bool bReplay = false;

        SoundEffect soundEffect;
        SoundEffectInstance inst;

        public override void Enter(ContentManager cont)
        {
            Content = cont;
            // The sound is loaded and played only when not muted, so while muted soundEffect and
            // inst stay null.
            if (!mutes)
            {
                soundEffect = Content.Load<SoundEffect>("DefeatSound");
                inst = soundEffect.CreateInstance();
                // This scales volume from 0..100 to the 0..1 range SoundEffectInstance uses, so 70
                // becomes 0.7f.
                inst.Volume = volume * 0.01f;
                inst.Play();
            }
            endgame_background = Content.Load<Texture2D>("endgame");
            numbers = Content.Load<Texture2D>("elofont");
            home = Content.Load<Texture2D>("home");
            replay = Content.Load<Texture2D>("playagain");
        }


        public override void Exit()
        {

        }

        public override int Update(GameTime gameTime)
        {
            // The strict comparisons make the replay box x 624..794, y 441..473. The button is
            // read as a level, not a click edge, so the first frame it is seen down inside the box
            // switches state.
            if (Mouse.GetState().X > 623 && Mouse.GetState().X < 795 && Mouse.GetState().Y > 440 && Mouse.GetState().Y < 474)
            {
                bReplay = true;
                if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                {
                    return (int)State.newGame;

                }
            }
            else
                bReplay = false;

            if (Mouse.GetState().X > 536 && Mouse.GetState().X < 617 && Mouse.GetState().Y > 440 && Mouse.GetState().Y < 474)
            {
                bHome = true;
                if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                {
                    return (int)State.main;

                }
            }
            else
                bHome = false;
            return (int)State.none;
        }


        public override void Input()
        {
            
        }

        public override void Render(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin( SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone);
            spriteBatch.Draw(endgame_background, new Rectangle(0, 0, 800, 480), Color.White);
          
            if (bHome)
                spriteBatch.Draw(home, new Rectangle(536, 440, 82, 35), Color.White);
            
            if (bReplay)
                spriteBatch.Draw(replay, new Rectangle(623, 440, 173, 35), Color.White);
            
                     

            


            DrawNumbers(spriteBatch, score, numbers, new Vector2(430, 245), 1.0f);
            spriteBatch.End();
        }

        /// <summary>
        /// This draws an int by walking its decimal string and cutting each digit from a horizontal
        /// strip in font, where digit d sits at source x d*17 with width 17 and height 20. For 305,
        /// '3' comes from x 51 at position.X, '0' from x 0 at +17*Scaling, and '5' from x 85 at
        /// +34*Scaling. A non-digit such as a leading '-' is skipped but still uses its slot, which
        /// leaves a gap.
        /// </summary>
        public void DrawNumbers(SpriteBatch spBatch, int numbers, Texture2D font, Vector2 position, float Scaling)
        {
            string str = numbers.ToString();
            for (int i = 0; i < str.Length; i++)
            {
                int num = str[i];
                if (num >= '0' && num <= '9')
                {
                    num -= '0';
                    spBatch.Draw(font, new Vector2(position.X + i * 17 * Scaling, position.Y),
                        new Rectangle(num * 17, 0, 17, 20), Color.White, 0, Vector2.Zero, Scaling, SpriteEffects.None, 0);
                }
            }

        }
    

    }
}
