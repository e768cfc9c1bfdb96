/*
 * Runs one endless-runner round. The player stays at x 200 and jumps over turrets that scroll in
 * from the right, while the ground and two tree layers scroll at full, 0.9 and 0.8 of the speed.
 * Enter loads assets, picks the hat sprite, starts the sounds and sets up the particle trail. Each
 * Update first tests for a hit and returns 3 to end the round; otherwise it speeds up, scores,
 * scrolls, spawns turrets and steps the jump. Render draws everything in one sprite batch whose
 * layer depths set the stacking. Enter must run first, because Update and Render use the list and
 * textures it creates.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Graphics;


namespace WindowsGame1
{
    public class state_Game : GameState
    {
        const int SCALE_FACTOR = 3;

        const int GROUND_LEVEL = 285;

        /// <summary>
        /// JUMP_HEIGHT is the ceiling of jmpFactor, not a distance in pixels. jmpFactor /
        /// JUMP_HEIGHT scales each frame's vertical step between 0 and 1.
        /// </summary>
        const int JUMP_HEIGHT = 400;

        /// <summary>
        /// Y must start at GROUND_LEVEL to match the ground snap further down.
        /// </summary>
        Vector2 rammus_position = new Vector2(200, GROUND_LEVEL);

        

        

        Texture2D trees_front, trees_back, ground,turret,nexus,rammus,particleTex,font,numbers,texhat;

        SoundEffect soundEffect, rammusOk;
        SoundEffectInstance musicInstance,OkInstance;

        

        /// <summary>
        /// isGrounded gates starting a jump with Space, and isJumping keeps the rise going after
        /// Space is released.
        /// </summary>
        bool isGrounded = true;
        bool isJumping = false;

        float ground_movement = 0;

        float trees_movement_front = 0;

        float trees_movement_back = 0;

        /// <summary>
        /// Seconds left until the next turret spawns.
        /// </summary>
        float turret_CD = 0;

        public int SCORE=0;

        List<Vector2> Turrets;

        /// <summary>
        /// Jump strength, from 0 to JUMP_HEIGHT. It drains during the rise and refills during the
        /// fall, so steps shrink near the apex and grow while falling.
        /// </summary>
        float jmpFactor = 0;

        

        float spin_angle = 0;

        float speed = 0; 

        Emitter particleSystem;





        public override void Enter(ContentManager cont)
        {
            jmpFactor = JUMP_HEIGHT;

            Content = cont;
            soundEffect = Content.Load<SoundEffect>("main_theme");
            rammusOk = Content.Load<SoundEffect>("Rammus_Select");

            Turrets = new List<Vector2>();


            ground = Content.Load<Texture2D>("ram_tile");
            trees_front = Content.Load<Texture2D>("ram_front");
            trees_back = Content.Load<Texture2D>("ram_back");
            turret = Content.Load<Texture2D>("tower");
            nexus = Content.Load<Texture2D>("nexus");
            rammus = Content.Load<Texture2D>("spinrammus");
            particleTex = Content.Load<Texture2D>("particle");
            font = Content.Load<Texture2D>("font");
            numbers = Content.Load<Texture2D>("numbers");


            // Hat codes 1 to 5 each pick a sprite. Render draws texhat whenever hat is nonzero.
            switch (hat)
            {
                case 1: 
                {
                    texhat = Content.Load<Texture2D>("hat_shoe");
                    break;
                }
                case 2:
                    {
                        texhat = Content.Load<Texture2D>("hat_baron");
                        break;
                    }
                case 3:
                    {
                        texhat = Content.Load<Texture2D>("hat_teemo");
                        break;
                    }
                case 4:
                    {
                        texhat = Content.Load<Texture2D>("hat_cait");
                        break;
                    }
                case 5:
                    {
                        texhat = Content.Load<Texture2D>("hat_santa");
                        break;
                    }

            }
            
           


            speed = 500.0f;
            // Unless Space is held on the first frame, the first Update finds the player on the
            // ground and resets jmpFactor to JUMP_HEIGHT.
            jmpFactor = 1;

            turret_CD = 1.5f;


            musicInstance = soundEffect.CreateInstance();

            OkInstance = rammusOk.CreateInstance();

            // volume is treated as a percentage, so 80 becomes 0.8.
            OkInstance.Volume = volume * 0.01f;
            musicInstance.Volume = volume * 0.01f;

            // Muting only skips playback. The instances still exist, so Exit can stop the music
            // either way.
            if (mutes != true)
            {
                OkInstance.Play();

                musicInstance.Play();
            }

            spin_angle = 0;

            ground_movement = 0;


            particleSystem = new Emitter();
            // Trail settings: lifetime 0.3 seconds, spread 200, origin (195, 295), 20 particles,
            // and base velocity (-400, -200), which points left and up in screen coordinates.
            particleSystem.init(0.3f, 200, new Vector2(195,295), 20, new Vector2(-400, -200), particleTex);

            particleSystem.emit();


            base.Enter(cont);
        }

        public override void Exit()
        {
            musicInstance.Stop();
            base.Exit();
        }

        public override int Update(GameTime gameTime)
        {
           // Collision is tested before anything moves, so the frame that ends the round changes
           // nothing. Game1 maps 3 to END_GAME.
           if (CheckCollisions()){

                return(3);
            }
        
        else{

            // Speed and score grow per frame, not per second. At 60 frames a second, speed gains
            // 18 each second and the score gains 60.
            speed = speed+0.3f;

            particleSystem.Update(gameTime);


            SCORE++;


            float elasped = gameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            GamePadButtons bt = GamePad.GetState(PlayerIndex.One).Buttons;
            // Exit here is this state's override, which stops the music.
            if (bt.Back == ButtonState.Pressed)
                Exit();

            // Each offset advances by the frame time times its share of the speed. At speed 500
            // and a 16 ms frame, the ground moves 8 px, the front trees 7.2 and the back trees
            // 6.4.
            ground_movement = ((gameTime.ElapsedGameTime.Milliseconds / 1000f) *speed) + ground_movement;
            trees_movement_front = ((gameTime.ElapsedGameTime.Milliseconds / 1000f) * speed*0.9f) + trees_movement_front;
            trees_movement_back = ((gameTime.ElapsedGameTime.Milliseconds / 1000f) * speed * 0.8f) + trees_movement_back;

            turret_CD = turret_CD - (gameTime.ElapsedGameTime.Milliseconds / 1000f);


            if (turret_CD <= 0)
            {
                // A new turret appears at x 1000 with its top at y 180.
                Vector2 bufferTurret = new Vector2(1000,210 - 30);

                Turrets.Add(bufferTurret);

                Random Aleatorio = new Random();

                // Next returns 800 to 1499, so at speed 500 the gap is 0.8 to just under 1.5
                // seconds, and it shrinks as speed grows.
                turret_CD = Aleatorio.Next(800,1500) /(speed*2.0f) ;
            }

            for (int i = 0; i < Turrets.Count; i++)
            {
                float bufferPos = Turrets[i].X;

               bufferPos = bufferPos - ((gameTime.ElapsedGameTime.Milliseconds / 1000f) * speed);

               // Vector2 is a value type, so the list element is replaced rather than edited in
               // place.
               Turrets[i] = new Vector2(bufferPos, Turrets[i].Y);
            }

            // A jump starts only from the ground with Space held. Once isJumping is set, it
            // continues without the key until jmpFactor runs out.
            if ((Keyboard.GetState().IsKeyDown(Keys.Space)
                && isGrounded == true) || isJumping)
            {
                isJumping = true;
                // isGrounded stays true during the rise and turns false at the apex, so Space
                // cannot restart a jump while falling.
                isGrounded = true;

                // This step is not scaled by frame time. At speed 500 and jmpFactor 400 the player
                // rises 10 px. At 60 frames a second jmpFactor drops by 16 per frame, so the rise
                // lasts 25 frames, with steps shrinking by 0.4 each frame, for about 130 px in
                // all.
                rammus_position.Y -= ((speed / 50) * jmpFactor) / JUMP_HEIGHT;

               

                jmpFactor -= (elasped*(speed*2.0f));

                if (jmpFactor <= 0)
                {
                    isJumping = false;
                    jmpFactor = 0;
                    isGrounded = false;
                }

                // The trail is hidden while airborne and restarted by emit on landing.
                particleSystem.stop();
            }
            else
            {
                // While falling, jmpFactor refills from 0, so fall steps grow from 0 toward speed
                // / 50 per frame.
                jmpFactor += elasped * (speed*2.0f);
                if (jmpFactor >= JUMP_HEIGHT) jmpFactor = JUMP_HEIGHT;

                if (rammus_position.Y < GROUND_LEVEL)
                {
                    rammus_position.Y += ((speed/50) * jmpFactor) / JUMP_HEIGHT;
                }
                else
                {
                    // Landing refills jmpFactor, so the next jump starts at full strength.
                    isJumping = false;
                    jmpFactor = JUMP_HEIGHT;
                    // Snapping to GROUND_LEVEL absorbs any overshoot from the last fall step.
                    rammus_position.Y = GROUND_LEVEL;
                    isGrounded = true;
                    particleSystem.emit();
                }
            }

            // Wrapping each offset by the spacing Render uses for its strip (132 for ground, 597
            // and 726 for the trees) keeps it in [0, width). That way each tiled strip always
            // begins at or left of x 0.
            if (ground_movement >= 132)
                ground_movement -= 132;

            if (trees_movement_back >= 597)
                trees_movement_back -= 597;

            if (trees_movement_front >= 726)
                trees_movement_front -= 726;

           
            // spin_angle is passed to Draw as the rotation, which SpriteBatch takes in radians.
            // The wrap only bounds the value.
            spin_angle += 0.5f;

            if (spin_angle > 360)
                spin_angle -= 360;

            base.Update(gameTime);

            return 0;
        }
        }

        public override void Input()
        {
            base.Input();
        }

        public override void Render(SpriteBatch spriteBatch)
        {
            // BackToFront draws higher layerDepth first. Back trees are at 0.3, front trees 0.2
            // and turrets 0.1, so ground, player and particles at 0 land on top; the text uses 1.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend,
                  SamplerState.PointClamp,
                  DepthStencilState.Default,RasterizerState.CullNone);



            DrawString(spriteBatch, "SCORE", font, new Vector2(10,10),3);

            DrawNumbers(spriteBatch,SCORE, numbers, new Vector2(200,10), 3);

            // The sprite is rotated about texture point (404, 394.5) and scaled by 0.06, so
            // rammus_position is where that point lands on screen.
            spriteBatch.Draw(rammus, rammus_position, null, Color.White, spin_angle, new Vector2(404,394.5f),
                0.06f, SpriteEffects.FlipHorizontally, 0);

            particleSystem.Render(spriteBatch);

            // Each tile sits at its index times the strip spacing, minus the scroll offset.
            for (int i = 0; i < 2640; i++)
            {

                spriteBatch.Draw(ground, new Vector2((i * 132 - ground_movement), 292), null, Color.White, 0, Vector2.Zero, SCALE_FACTOR, SpriteEffects.None, 0);
            }


            for (int i = 0; i < 2904; i++)
            {

                spriteBatch.Draw(trees_front, new Vector2((i * 726 - trees_movement_front), 150), null, Color.White, 0, Vector2.Zero, SCALE_FACTOR,SpriteEffects.None,0.2f);
            }
            for (int i = 0; i < 2388; i++)
            {

                spriteBatch.Draw(trees_back, new Vector2((i * 597 - trees_movement_back), 200), null, Color.White, 0, Vector2.Zero, SCALE_FACTOR,SpriteEffects.None,0.3f);
            }


            for (int i = 0; i < Turrets.Count; i++)
            {

                spriteBatch.Draw(turret, Turrets[i], null, Color.White, 0, Vector2.Zero, SCALE_FACTOR , SpriteEffects.None, 0.1f);
            }

            // The hat rectangle follows rammus_position but does not rotate with the spin.
            if (hat != 0) spriteBatch.Draw(texhat, new Rectangle((int)rammus_position.X-55, (int)rammus_position.Y-58, 80, 80), Color.White);
            
            spriteBatch.End();
            base.Render(spriteBatch);
        }

        public void DrawString(SpriteBatch spBatch, string text, Texture2D font, Vector2 position,float Scaling)
        {
            for (int letter = 0; letter < text.Length; letter++)
            {
                int index = text[letter];

                if (index >= 65 && index <= 90)
                {
                    index -= 65;

                    // Glyphs are 9 px wide in the strip but placed every 8 × Scaling px. At
                    // Scaling 3, letters start 24 px apart and each 27 px glyph overlaps the next
                    // by 3 px.
                    spBatch.Draw(font, new Vector2(position.X + (letter * 8*  Scaling), position.Y), new Rectangle(index * 9, 0, 9, 10), Color.White, 0, Vector2.Zero, Scaling, SpriteEffects.None, 1f);
                }

            }
        }

        public void DrawNumbers(SpriteBatch spBatch, int numbers, Texture2D font, Vector2 position, float Scaling)
        {
            String words = numbers.ToString();
            
            for (int letter = 0; letter < words.Length; letter++)
            {
                int index = words[letter];

                // Only the characters 0 to 9 draw, so a leading minus sign is skipped.
                if (index >= 48 && index <= 57)
                {
                    index -= 48;

                    spBatch.Draw(font, new Vector2(position.X + (letter * 8  * Scaling), position.Y), new Rectangle(index * 9, 0, 9, 10), Color.White, 0, Vector2.Zero, Scaling, SpriteEffects.None, 1f);
                }

            }
        }

        public bool CheckCollisions()
        {
            
                for (int i = 0; i < Turrets.Count; i++)
            {
                // With the player's x fixed at 200, a turret hits when its x lies strictly between
                // 181 and 200 and the player's y is greater than 190, which is less than 95 px
                // above GROUND_LEVEL. A full jump rises about 130 px. At speed 500 and 60 frames a
                // second a turret moves about 8 px per frame, so that 19 px window lasts roughly
                // two frames.
                if (rammus_position.X > Turrets[i].X && rammus_position.X + 47 < Turrets[i].X + 66
                && rammus_position.Y > Turrets[i].Y + 10)
                
                    return true;
                
                
            }

            return false;
        }

       
    }
}
