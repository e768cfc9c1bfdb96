/*
 * Holds one particle's position, velocity, age and color. Update moves it in a straight line by
 * elapsed time and marks it dead once its age reaches the lifetime the caller passes in. init
 * re-arms it, so the object can be reused instead of reallocated.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace WindowsGame1
{
    public class Particle
    {
        public Vector2 position;
        public float fage;
        public Vector2 velocity;
        public bool alive;

        public float alpha;
        public float angle;

        public Color color;
        

        public Particle()
        {
            position = new Vector2(-100, -100);
            fage = 0;
            velocity = new Vector2(0, 0);
            alive = true;

            color=new Color(255,255,255,255);
        }

        public void init(Vector2 origin, Vector2 vel, float age = 0)
        {
            alive = true;
            // The given age is where the particle starts, so a higher age means a shorter
            // remaining life: age 0.1 with lifetime 0.3 leaves 0.2 seconds.
            fage = age;
            position = origin;
            velocity = vel;

            // For velocity (-400, -200) this is -Atan2(-400, -200), about 2.03 radians.
            angle = -(float)Math.Atan2(vel.X,vel.Y);
        }

        public bool isAlive()
        {
            return alive;
        }

        public void Update(GameTime gtime, float lifetime)
        {
            // Milliseconds is only the milliseconds component, which matches the whole frame time
            // for frames shorter than one second.
            float et = gtime.ElapsedGameTime.Milliseconds/1000.0f;

            fage += et;

            if (fage >= lifetime)
            {
                alive = false;
            }
            else
            {
                position += velocity * (et);

                alpha = (((lifetime - fage) / lifetime) * 255.0f);
                if (alpha < 0) alpha = 0;

                alpha = 1;

                color.A = 255;
                
            }

        }

        /// <summary>
        /// Returns the direction from point 1 to point 2 in degrees, within [0, 360). Axis-aligned
        /// cases are handled first so dy / dx never divides by zero. Otherwise Atan is shifted by π
        /// or 2π into the right quadrant; for example, (0,0) to (-1,-1) gives atan(1) + π, which is
        /// 225 degrees.
        /// </summary>
        public double Angle(double px1, double py1, double px2, double py2)
        {
            double dx = px2 - px1;
            double dy = py2 - py1;
            double angle = 0;

            if (dx == 0)
            {
                if (dy == 0) angle = 0;
                    
                else if (dy > 0) angle = Math.PI / 2;
                else angle = (3 * Math.PI) / 2;
            }
            else if (dy == 0)
            { 
                if (dx > 0) angle = 0;
                else angle = Math.PI;
            }
            else
            {
                if (dx < 0) angle = Math.Atan(dy / dx) + Math.PI;
                else if (dy < 0) angle = Math.Atan(dy / dx) + (2 * Math.PI);
                else angle = Math.Atan(dy / dx);
            }

            angle = angle * 180 / Math.PI; 
            return angle;
        }

    }
}
