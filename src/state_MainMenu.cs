/*
 * Shows the title menu image stretched to 800 by 480 and waits for the Enter key.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Graphics;




namespace WindowsGame1
{
    class state_MainMenu : GameState
    {
        Texture2D menu_background;
        
        float num;



        public override void Enter(ContentManager cont)
        {
            Content = cont;

            num = 0f;
            menu_background = Content.Load<Texture2D>("menu");
        }

        public override void Exit()
        {
        }

        public override int Update(GameTime gameTime)
        {

            // Returns 7 on any frame while Enter is held, which Game1 maps to MAIN_STAGE and the
            // intro screen. Every other frame returns 0 to stay here.
            if (Keyboard.GetState().IsKeyDown(Keys.Enter))
            {
                
                    return 7;
            }
  
            
            {
                return 0;
            }
            
        }

        public override void Input()
        {
        }


       
        /// <summary>
        /// Begins and ends its own batch; Game1 only passes the SpriteBatch in.
        /// </summary>
        public override void Render(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend,
                  SamplerState.PointClamp,
                  DepthStencilState.Default,RasterizerState.CullNone);
            
            
           
            spriteBatch.Draw(menu_background, new Rectangle(0, 0, 800, 480), Color.White);

          
            
            
           
            spriteBatch.End();
        }
       
    }
}
