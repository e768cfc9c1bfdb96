/*
 * Runs the main menu. Update hit-tests the mouse against four boxes along the top of the screen
 * and returns the matching state code as soon as the left button is down inside one. Otherwise it
 * records the hovered box in button_over. Render then draws the background and, from that value,
 * at most one highlight image over the hovered box.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace WindowsGame1
{
    class state_IntroState : GameState
    {
        private Texture2D menu_background;
        private Texture2D client_play;
        private Texture2D client_shop;
        private Texture2D client_profile;
        private Texture2D client_options;
        private float num;

        /// <summary>
        /// 0 means no box is hovered. 1 to 4 are the play, shop, profile and options boxes, in the
        /// same order as the tests in Update and the branches in Render. Update resets it to 0
        /// first on every frame, so moving off all boxes clears the highlight.
        /// </summary>
        int button_over = 0;

        public override void Enter(ContentManager cont)
        {
            Content = cont;
            menu_background = Content.Load<Texture2D>("main");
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

           // After the strict comparisons the play box is x 329..466, y 17..67. The other three
           // share the row y 43..67 and none overlap, so at most one test can match.
           if ((mouse.X > 328 && mouse.Y > 16 && mouse.X < 467) && ( mouse.Y < 68))
           {
                // The pressed state is a level, so moving onto a box while already holding the
                // button also triggers it.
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
           
          
            return (int)State.none;


        }


        public override void Input()
        {
            
        }

        public override void Render(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin( SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone);
            spriteBatch.Draw(menu_background, new Rectangle(0, 0, 800, 480), Color.White);

            // Each highlight rectangle starts at or just outside the hit box's left and top edges
            // and covers the whole clickable area. For example, shop draws over x 532..621 against
            // a hit box of x 533..620.
            if (button_over == 1) spriteBatch.Draw(client_play, new Rectangle(328, 15, 140, 54), Color.White);
            else if (button_over == 2) spriteBatch.Draw(client_shop, new Rectangle(532, 42, 90, 27), Color.White);
            else if (button_over == 3) spriteBatch.Draw(client_profile, new Rectangle(623, 42, 90, 27), Color.White);
            else if (button_over == 4) spriteBatch.Draw(client_options, new Rectangle(714, 42, 69, 27), Color.White);


            spriteBatch.End();
        }

    }
}
