/*
 * Runs the screen state machine. Each frame the current GameState's Update returns a code: 0 to
 * stay, or one of the constants below to switch. ChangeState then builds the next screen and
 * carries hat, volume, mute and score across. Ending a run reads the best score from the first
 * line of config.txt and rewrites the file when the new score is higher; the profile screen reads
 * the same file. Draw clears to a fixed sky color and hands the sprite batch to the current
 * screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;
using System.IO;



namespace WindowsGame1
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;

        SpriteBatch spriteBatch;

        GameState currentState;
        /// <summary>
        /// Hat, mute and volume live here between screens, because each switch replaces the screen
        /// object. ChangeState copies them out of the shop and options screens.
        /// </summary>
        private int hat = 0;
        private bool mute = false;

        private int volume = 80;

        /// <summary>
        /// These are the codes GameState.Update returns. 7 opens state_IntroState, and 0 or any
        /// unlisted code keeps the current screen.
        /// </summary>
        private const int MAIN_MENU = 1;
        private const int GAME = 2;
        private const int END_GAME = 3;
        private const int PROFILE = 4;
        private const int SHOP = 5;
        private const int OPTIONS = 6;
        private const int MAIN_STAGE = 7;
        public int GameScore;


        public Game1()
        {
            currentState = new state_MainMenu();
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            Window.Title = "Ok, Featuring Rammus";
        }

        protected override void Initialize()
        {

            // The first screen loads its content here. spriteBatch is created afterwards by
            // LoadContent, which base.Initialize calls before the first Draw.
            currentState.Enter( Content);
            IsMouseVisible = true;
            

            base.Initialize();
        }


        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        protected override void UnloadContent()
        {
        }
 

        protected override void Update(GameTime gameTime)
        {
            GamePadButtons bt = GamePad.GetState(PlayerIndex.One).Buttons;
            if (bt.Back == ButtonState.Pressed)
                this.Exit();

           

            int buffer = currentState.Update(gameTime);


            if (buffer == MAIN_MENU){

                ChangeState(new state_MainMenu());
            }
            else if (buffer == GAME)
            {

                ChangeState(new state_Game());
            }
            else if (buffer == END_GAME)
            {
                // The cast needs the screen that returned END_GAME to be a state_Game, which
                // returns 3 on a collision. A missing config.txt throws. An empty file makes
                // ReadLine return null, which Convert.ToInt32 turns into 0. A non-numeric line
                // throws FormatException.
                GameScore = ((state_Game)currentState).SCORE;
                StreamReader readstream = new StreamReader("config.txt");
                        
                        int tempScore;

                        try { tempScore = Convert.ToInt32(readstream.ReadLine()); }

                        
                        finally { readstream.Close(); }

                        // Example: a stored 1200 and a run of 1350 rewrite the file as 1350, while
                        // a run of 1000 leaves it unchanged.
                        if (GameScore > tempScore)
                        {
                            StreamWriter stWriter = new StreamWriter("config.txt");
                            stWriter.Write(GameScore.ToString());
                            stWriter.Close();
                        }
                        ChangeState(new state_EndGame()); 
            }
            else if (buffer == PROFILE)
            {
                ChangeState(new state_Profile());
            }
            else if (buffer == MAIN_STAGE)
            {
                ChangeState(new state_IntroState());
            }
            else if (buffer == SHOP)
            {
                ChangeState(new state_shop());
            }
            else if (buffer == OPTIONS)
            {
                ChangeState(new state_Options());
            }



            base.Update(gameTime);
        }

        public void ChangeState(GameState newState)
        {

            // Settings are read from the outgoing screen before its Exit runs, so the shop and
            // options screens hand back what was chosen there.
            if (currentState.GetType() == typeof(state_shop))
            {
                hat = currentState.hat;
            }

            if (currentState.GetType() == typeof(state_Options))
            {
                volume = currentState.volume;
                mute = currentState.mutes;
            }

            // Only the screens that use them are seeded, the shop with its hat alone. Other screens
            // keep the GameState defaults of volume 80, not muted and hat 0.
            if (newState.GetType() == typeof(state_shop)) newState.hat = hat;

            if (newState.GetType() == typeof(state_Options))
            {
                newState.volume = volume;
                newState.mutes = mute;
            }

            if (newState.GetType() == typeof(state_EndGame))
            {
                newState.volume = volume;
                newState.mutes = mute;
            }

            if (newState.GetType() == typeof(state_Game))
            {
                newState.hat = hat;
                newState.volume = volume;
                newState.mutes = mute;
            }

            
            // The old screen exits first, and the game screen stops its music there. score is set
            // before Enter so the new screen can use it while loading; the profile screen
            // overwrites it from the file.
            currentState.Exit();

            currentState = newState;

            currentState.score = GameScore;

            currentState.Enter( Content);
        }


       

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(new Color(150,214,255));

            currentState.Render(spriteBatch);
            base.Draw(gameTime);
        }
    }
}
