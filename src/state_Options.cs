/*
 * Runs the options screen, which repeats the main menu's four top navigation boxes and adds volume
 * down, volume up and mute controls. Update checks the navigation boxes first and returns a state
 * code on a press. Otherwise it applies any volume or mute press, subject to a shared cooldown,
 * and records the hovered control for Render. The inherited volume and mutes values it changes are
 * the ones the end screen reads when it starts its sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace WindowsGame1
{
    class state_Options : GameState
    {
        private Texture2D menu_background;
        private Texture2D font;
        private Texture2D plus_over;
        private Texture2D minus_over;
        private Texture2D mute_over;
        private Texture2D muted;
        private Texture2D client_play;
        private Texture2D client_shop;
        private Texture2D client_profile;
        private Texture2D client_options;
        private float num;

        /// <summary>
        /// This is the cooldown, in seconds, between accepted presses of the volume and mute
        /// controls. stamp counts seconds since the last accepted press, but only over frames in
        /// which this screen's Update runs.
        /// </summary>
        private float buttonCD = 0.2f;
        private float stamp = 0f;

        int button_over = 0;

        public override void Enter(ContentManager cont)
        {
            Content = cont;
            num = 0;
            menu_background = Content.Load<Texture2D>("credits");
            font = Content.Load<Texture2D>("elofont");
            plus_over = Content.Load<Texture2D>("plus_over");
            minus_over = Content.Load<Texture2D>("minus_over");
            mute_over = Content.Load<Texture2D>("mute_over");
            muted = Content.Load<Texture2D>("muted");
            client_play = Content.Load<Texture2D>("play_over");
            client_shop = Content.Load<Texture2D>("shop_over");
            client_profile = Content.Load<Texture2D>("profile_over");
            client_options = Content.Load<Texture2D>("options_over");
        }


        public override void Exit()
        {

        }

        public override int Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            button_over = 0;

           // These four navigation tests and their return codes are the same as the main menu's,
           // including the options box returning State.options from this screen.
           if ((mouse.X > 328 && mouse.Y > 16 && mouse.X < 467) && ( mouse.Y < 68))
           {
                if (mouse.LeftButton == ButtonState.Pressed)
                {
                    return (int)State.newGame;
                }
                else
                {
                    button_over = 1;
                    //Play has been moused over
                }

            }

            if ((mouse.X > 532 && mouse.Y > 42 && mouse.X < 621) && ( mouse.Y < 68))
            {
                if (mouse.LeftButton == ButtonState.Pressed)
                {
                    return (int)State.shop;
                    
                }
                else
                {
                    button_over = 2;
                    //Shop has been moused over
                }
            }

            if ((mouse.X > 623 && mouse.Y > 42 && mouse.X < 712) && (mouse.Y < 68))
            {
                if (mouse.LeftButton == ButtonState.Pressed)
                {
                    return (int)State.profile;
                }
                else
                {
                    button_over = 3;
                    //Profile has been moused over
                }
            }

            if ((mouse.X > 714 && mouse.Y > 42 && mouse.X < 782) && (mouse.Y < 68))
            {
                if (mouse.LeftButton == ButtonState.Pressed)
                {
                    return (int)State.options;
                }
                else
                {
                    button_over = 4;
                    //Options has been moused over
                }
            }


            // The hover indices here are 5 for the left button (volume down) and 6 for the right
            // button (volume up). Render draws minus_over for 5 and plus_over for 6.
            if ((mouse.X > 540 && mouse.Y > 184 && mouse.X < 571) && (mouse.Y < 218))
            {
                // The left button is read as a level, so without the cooldown a held press would
                // change volume on every frame. With stamp > 0.2, a held press changes it about
                // five times a second.
                if (mouse.LeftButton == ButtonState.Pressed && stamp > buttonCD)
                {
                    // Volume moves in steps of 10 and stops at the ends. Starting from a multiple
                    // of 10 in 0..100, it stays in that range, which the end screen scales by
                    // 0.01.
                    if (volume > 0)
                        volume -= 10;

                    // Resetting stamp inside the press branch shares the cooldown across all three
                    // controls, so a press on any of them blocks the others for 0.2 s too.
                    stamp = 0f;
                } 
                button_over = 5;
            }

            if ((mouse.X > 660 && mouse.Y > 184 && mouse.X < 691) && (mouse.Y < 218))
            {
                if (mouse.LeftButton == ButtonState.Pressed && stamp > buttonCD)
                {
                    if (volume < 100)
                        volume += 10;
                    stamp = 0f;
                }
                button_over = 6;
            }

            if ((mouse.X > 561 && mouse.Y > 263 && mouse.X < 672) && (mouse.Y < 307))
            {
                if (mouse.LeftButton == ButtonState.Pressed && stamp > buttonCD)
                {
                    // A held button also toggles here, so keeping it down flips mutes back and
                    // forth once per cooldown.
                    mutes = !mutes;
                    stamp = 0f;
                }
                button_over = 7;
            }

            // stamp is added after all the checks, so this frame's press is compared against time
            // gathered before it. Milliseconds is the millisecond part of the elapsed TimeSpan,
            // which is the whole frame time for any frame under a second. At 16 ms per frame each
            // frame adds 0.016, so 13 frames pass the 0.2 threshold.
            stamp += gameTime.ElapsedGameTime.Milliseconds / 1000f;
            return (int)State.none;


        }


        public override void Input()
        {
            
        }

        public override void Render(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin( SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone);
            spriteBatch.Draw(menu_background, new Rectangle(0, 0, 800, 480), Color.White);

            // Only one highlight is drawn per frame, chosen by the last control Update found
            // hovered.
            if (button_over == 1) spriteBatch.Draw(client_play, new Rectangle(328, 15, 140, 54), Color.White);
            else if (button_over == 2) spriteBatch.Draw(client_shop, new Rectangle(532, 42, 90, 27), Color.White);
            else if (button_over == 3) spriteBatch.Draw(client_profile, new Rectangle(623, 42, 90, 27), Color.White);
            else if (button_over == 4) spriteBatch.Draw(client_options, new Rectangle(714, 42, 69, 27), Color.White);
            else if (button_over == 5) spriteBatch.Draw(minus_over, new Rectangle(540, 184, 32, 35), Color.White);
            else if (button_over == 6) spriteBatch.Draw(plus_over, new Rectangle(660, 184, 32, 35), Color.White);
            else if (button_over == 7) spriteBatch.Draw(mute_over, new Rectangle(561, 263, 112, 45), Color.White);

            // The muted image uses the same rectangle as the mute hover image and is drawn
            // whenever mutes is true, whether or not the control is hovered.
            if (mutes)
            {
                spriteBatch.Draw(muted, new Rectangle(561, 263, 112, 45), Color.White);
            }
                // The volume sits between the minus box at x 540 and the plus box at x 660. A
                // value of 100 takes three 17-pixel digits and ends at x 651.
                DrawNumbers(spriteBatch, volume, font, new Vector2(600, 190), 1.0f);

            spriteBatch.End();
        }

        /// <summary>
        /// This is the same digit drawer as the end screen's. Each 0-9 character of the decimal
        /// string is cut from font at source x digit*17 and placed 17*Scaling apart, and other
        /// characters are skipped but keep their slot.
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
