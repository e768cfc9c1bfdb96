/*
 * Draws text from a font strip of 8-by-10 glyphs, one for each letter A to Z in order.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Graphics;


namespace WindowsGame1
{
    public class bmp_String
    {
        string word;

        public bmp_String()
        {
        }

        public void DrawString(SpriteBatch spBatch, string text, Texture2D font, Vector2 position, float Scaling)
        {
            for (int letter = 0; letter < text.Length; letter++)
            {
                int index = text[letter];

                // Characters outside A to Z draw nothing but still take up their slot. The step
                // between characters is a fixed 8 pixels whatever Scaling is.
                if (index >= 65 && index <= 90)
                {
                    index -= 65;

                    spBatch.Draw(font, new Vector2(position.X + (letter *8), position.Y), new Rectangle(index *8, 0, 8, 10), Color.White, 0, Vector2.Zero, Scaling, SpriteEffects.None, 1f);
                }

            }
        }
    }
}
