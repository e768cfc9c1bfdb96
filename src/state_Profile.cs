/*
 * Shows the profile screen. Enter loads the best score saved in config.txt and picks a rank badge
 * from it. Render draws the background, the badge and the score digits. Update returns 7 when a
 * fixed rectangle is left-clicked.
 */
using System;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Graphics;
using System.IO;



namespace WindowsGame1
{
    class state_Profile : GameState
    {
        Texture2D menu_background, badge;
        Texture2D font;
        
        
        float num;

        public override void Enter(ContentManager cont)
        {

            Content = cont;

            num = 0f;
            menu_background = Content.Load<Texture2D>("profile");

            #region Elo read

            StreamReader readstream = new StreamReader("config.txt");
            
            

            // Overwrites the score Game1 set before Enter with the file's first line. A missing
            // file throws. An empty file reads as null and converts to 0, which gives bronze. A
            // non-numeric line throws FormatException.
            try { score = Convert.ToInt32(readstream.ReadLine()); }


            finally { readstream.Close(); }



            // Each threshold is exclusive: 1099 is bronze, 1100 silver, 1650 gold, and 2200 or
            // more diamond.
            if (score < 1100)
            {
                badge = Content.Load<Texture2D>("bronze");
            }
            else if(score < 1500)
            {
                badge = Content.Load<Texture2D>("silver");
            }
            else if (score < 1800)
            {
                badge = Content.Load<Texture2D>("gold");
            }
            else if (score < 2200)
            {
                badge = Content.Load<Texture2D>("platinum");
            }
            else
            {
                badge = Content.Load<Texture2D>("diamond");
            }
            #endregion

            font = Content.Load<Texture2D>("elofont");
        }

        public override void Exit()
        {
        }

        public override int Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            // A click counts only with the cursor strictly inside x 181 to 292 and y 36 to 71. The
            // button is read as held, so the first frame it is down inside that box returns 7 and
            // goes to the intro screen.
            if (mouse.X > 180 && mouse.Y > 35)
            {
                if (mouse.X < 293 && mouse.Y < 72)
                {
                    if (mouse.LeftButton == ButtonState.Pressed)
                    {
                        return 7;

                    }
                }
            }
            
            return 0;

        }

        public override void Input()
        {
        }


       
        public override void Render(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend,
                  SamplerState.PointClamp,
                  DepthStencilState.Default, RasterizerState.CullNone);
            
            
           
            spriteBatch.Draw(menu_background, new Rectangle(0, 0, 800, 480), Color.White);

            spriteBatch.Draw(badge, new Rectangle(313,240,165,165),Color.White);

            // Digits start at x 362 on the badge's top edge, inside the badge's span of 313 to
            // 478.
            DrawNumbers(spriteBatch, score, font, new Vector2(362,240), 1); ;
            
           
            spriteBatch.End();
        }

        public void DrawNumbers(SpriteBatch spBatch, int numbers, Texture2D font, Vector2 position, float Scaling)
        {
            String words = numbers.ToString();

            for (int letter = 0; letter < words.Length; letter++)
            {
                int index = words[letter];

                if (index >= 48 && index <= 57)
                {
                    index -= 48;

                    // This strip holds 17-by-20 digit glyphs, and each digit is placed 17 ×
                    // Scaling px after the previous one, so at Scaling 1 they sit side by side.
                    spBatch.Draw(font, new Vector2(position.X + (letter * 17 * Scaling), position.Y), new Rectangle(index * 17, 0, 17, 20), Color.White, 0, Vector2.Zero, Scaling, SpriteEffects.None, 0f);
                }

            }
        }
       
    }
}
