/*
 * Keeps a fixed pool of particles that init creates once and then reuses. While emitting, each
 * Update re-arms dead particles at the emitter position with a random velocity offset and starting
 * age, and advances the live ones. Render draws only live particles, and only while emitting, so
 * stop also hides them. init must run before Update or Render because it sets the texture,
 * lifetime and spread they use.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace WindowsGame1
{
    public class Emitter
    {
        List<Particle> particleList;
        float Lifetime;
        float randFactor;
        Vector2 Position;

        bool emitting;

        Texture2D texture;

        Vector2 velocity;

        /// <summary>
        /// One generator serves every spawn from this emitter.
        /// </summary>
        Random ra;

        public Emitter()
        {
            particleList = new List<Particle>();

            ra = new Random();
        }

        public void init(float life, float rand, Vector2 pos, float ammount, Vector2 vel,Texture2D tex)
        {
            texture = tex;
            Lifetime = life;
            randFactor = rand;
            Position = pos;
            velocity = vel;
            for (int i = 0; i < ammount; i++)
            {
                Particle part = new Particle();

                // The starting age is random in [0, Lifetime), so particles die at staggered
                // times. With Lifetime 0.3 this is Next(0, 300) / 1000, which gives 0 to 0.299
                // seconds. A negative Lifetime makes Next throw.
                float partLife = ra.Next(0, ((int)(Lifetime*1000.0f)))/1000.0f;

                
                // With randFactor 200 the upper bound is 20,000,000, so each velocity component
                // gains 0 to just under 2000. These offsets are never negative.
                float vrandom1 = ra.Next(0, ((int)(randFactor*100000.0f)))/10000.0f;
                float vrandom2 = ra.Next(0, ((int)(randFactor*100000.0f)))/10000.0f;

                part.init(Position, new Vector2(vel.X + vrandom1, vel.Y + vrandom2), partLife);

                particleList.Add(part);
            }
        }

        public void emit()
        {
            emitting = true;
        }

        public void stop()
        {
            emitting = false;
        }

        public void Update(GameTime gtime)
        {
            if (emitting)
            {
                foreach (Particle particle in particleList)
                {
                    if (!particle.isAlive())
                    {
                        // Here the offsets are NextDouble times randFactor, so with 200 they range
                        // from 0 to just under 200.
                        double vrandom1 = ra.NextDouble() * randFactor;
                        double vrandom2 = ra.NextDouble() * randFactor;
                        float newlife = (ra.Next(0, ((int)(Lifetime * 1000.0f)))) / 1000.0f;
                        
                        particle.init(Position, new Vector2(velocity.X + (float)vrandom1, velocity.Y + (float)vrandom2), newlife);
                    }
                    else
                    {
                        // A live particle ages by the frame time and dies once its age reaches
                        // Lifetime.
                        particle.Update(gtime, Lifetime);
                    }
                }
            }
        }

        public void Render(SpriteBatch spriteBatch)
        {
            if (emitting)
            {
                foreach (Particle particle in particleList)
                {
                    if (particle.isAlive())
                        spriteBatch.Draw(texture, particle.position, null, particle.color, particle.angle, new Vector2(0,0), 1, SpriteEffects.None, 0);
                    
                }

            }
        }

    }
}
