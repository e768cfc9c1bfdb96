/*
 * Runs the shop screen. On entry it reads a score from the first line of config.txt, turns it into
 * an unlock level from 0 to 4, and loads the art. Each frame, Update handles the shared top
 * navigation boxes, then lets a press on an unlocked item slot set the inherited hat, while two
 * bottom buttons set hat to 0 or 5 with no unlock check. Render draws a lock image over every slot
 * above the unlock level and a worn marker over the slot matching hat when hat is 1 to 4.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WindowsGame1
{
    class state_shop : GameState
    {
        private Texture2D menu_background;
        private Texture2D client_play;
        private Texture2D client_shop;
        private Texture2D client_profile;
        private Texture2D client_options;

        private Texture2D req_silver;
        private Texture2D req_gold;
        private Texture2D req_plat;
        private Texture2D req_diamond;

        private Texture2D reset;
        private Texture2D santa;
        private Texture2D worn;

        /// <summary>
        /// This unlock level is computed once in Enter from score. Slot n (1..4) is usable when
        /// enabled &gt;= n, and Render covers every slot n &gt; enabled with its requirement image.
        /// </summary>
        int enabled = 0;
        /// <summary>
        /// 0 is none, 1 to 4 are the navigation boxes, and 5 and 6 are the two bottom buttons. Item
        /// slots never set it, so they get no hover image.
        /// </summary>
        int button_over = 0;

        public override void Enter(ContentManager cont)
        {
            Content = cont;
            menu_background = Content.Load<Texture2D>("shop");
            client_play = Content.Load<Texture2D>("play_over");
            client_shop = Content.Load<Texture2D>("shop_over");
            client_profile = Content.Load<Texture2D>("profile_over");
            client_options = Content.Load<Texture2D>("options_over");

            // The path is relative to the process's working directory. If the file is missing, the
            // constructor throws before the try, and Enter stops there.
            System.IO.StreamReader sr = new System.IO.StreamReader("config.txt");
            // For an empty file ReadLine returns null, which Convert.ToInt32 turns into 0. A
            // non-numeric line throws FormatException, and the finally block still closes the
            // reader before the exception leaves Enter.
            try { score = Convert.ToInt32(sr.ReadLine()); }
            finally { sr.Close(); }
            
            req_silver = Content.Load<Texture2D>("silver_req");
            req_gold = Content.Load<Texture2D>("gold_req");
            req_plat = Content.Load<Texture2D>("plat_req");
            req_diamond = Content.Load<Texture2D>("diamond_req");

            reset = Content.Load<Texture2D>("reset_over");
            santa = Content.Load<Texture2D>("santa_over");
            worn = Content.Load<Texture2D>("worn");

            // Each later test overwrites the earlier one, so enabled ends as the highest tier
            // passed: 1600 gives 2 and 2300 gives 4. The tiers start where the profile's badges do,
            // so a score of exactly 1100 (silver) unlocks the first slot.
            if (score >= 1100)
                enabled = 1;
            if (score >= 1500)
                enabled = 2;
            if (score >= 1800)
                enabled = 3;
            if (score >= 2200)
                enabled = 4;
        }


        public override void Exit()
        {

        }

        public override int Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            button_over = 0;

           // The navigation tests run first and return on a press, so the slot and button checks
           // below run only on frames that stay on this screen.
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





            // The slots are 158 pixels wide (x 34..191 for the first) on a 190-pixel pitch, and
            // all span y 108..320. A press on a locked slot does nothing, and hat keeps its
            // previous value.
            if ((mouse.X > 33 && mouse.Y > 107 && mouse.X < 192) && (mouse.Y < 321))
            {
                if (mouse.LeftButton == ButtonState.Pressed && enabled >= 1)
                {
                    hat = 1;
                }
            }

            if ((mouse.X > 223 && mouse.Y > 107 && mouse.X < 382) && (mouse.Y < 321))
            {
                if (mouse.LeftButton == ButtonState.Pressed && enabled >= 2)
                {
                    hat = 2;
                }
            }

            if ((mouse.X > 413 && mouse.Y > 107 && mouse.X < 572) && (mouse.Y < 321))
            {
                if (mouse.LeftButton == ButtonState.Pressed && enabled >= 3)
                {
                    hat = 3;
                }
            }

            if ((mouse.X > 603 && mouse.Y > 107 && mouse.X < 762) && (mouse.Y < 321))
            {
                if (mouse.LeftButton == ButtonState.Pressed && enabled >= 4)
                {
                    hat = 4;
                }
            }


            // The bottom-left button sets hat to 0 and the bottom-right one sets it to 5, neither
            // checked against enabled. Neither value draws a worn marker, because Render handles
            // only 1 to 4.
            if ((mouse.X > 14 && mouse.Y > 378 && mouse.X < 142) && (mouse.Y < 427))
            {
                if (mouse.LeftButton == ButtonState.Pressed)
                {
                    hat = 0;
                }
                button_over = 5;
            }

            if ((mouse.X > 656 && mouse.Y > 378 && mouse.X < 784) && (mouse.Y < 427))
            {
                if (mouse.LeftButton == ButtonState.Pressed)
                {
                    hat = 5;
                }
                button_over = 6;
            }

            return (int)State.none;


        }


        public override void Input()
        {
            
        }

        public override void Render(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin( SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone);
            spriteBatch.Draw(menu_background, new Rectangle(0, 0, 800, 480), Color.White);

            if (button_over == 1) spriteBatch.Draw(client_play, new Rectangle(328, 15, 140, 54), Color.White);
            else if (button_over == 2) spriteBatch.Draw(client_shop, new Rectangle(532, 42, 90, 27), Color.White);
            else if (button_over == 3) spriteBatch.Draw(client_profile, new Rectangle(623, 42, 90, 27), Color.White);
            else if (button_over == 4) spriteBatch.Draw(client_options, new Rectangle(714, 42, 69, 27), Color.White);
            else if (button_over == 5) spriteBatch.Draw(reset, new Rectangle(14, 378, 129, 50), Color.White);
            else if (button_over == 6) spriteBatch.Draw(santa, new Rectangle(656, 378, 129, 50), Color.White);

            // Each lock image is drawn exactly over its slot rectangle. For example, enabled 2
            // leaves req_plat and req_diamond covering slots 3 and 4.
            if (enabled < 1)
                spriteBatch.Draw(req_silver, new Rectangle(33, 107, 160, 215), Color.White);

            if (enabled < 2)
                spriteBatch.Draw(req_gold, new Rectangle(223, 107, 160, 215), Color.White);

            if (enabled < 3)
                spriteBatch.Draw(req_plat, new Rectangle(413, 107, 160, 215), Color.White);

            if (enabled < 4)
                spriteBatch.Draw(req_diamond, new Rectangle(603, 107, 160, 215), Color.White);

            // The marker's x comes from the slot pitch, so hat 3 gives 33 + 190*2 = 413, the third
            // slot's left edge. It is drawn whatever the current unlock level, because hat is not
            // checked against enabled here.
            if (hat > 0 && hat < 5)
            {
                spriteBatch.Draw(worn, new Rectangle(33 + (190 * (hat - 1)), 107, 160, 215), Color.White);
            }


            spriteBatch.End();
        }

    }
}
