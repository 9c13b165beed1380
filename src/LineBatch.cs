using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GaCa
{
    /// <summary>
    /// Draws lines one pixel wide with a SpriteBatch, by stretching and turning a white pixel.
    /// </summary>
    static class LineBatch
    {
        static Texture2D pixel;

        public static void Init(GraphicsDevice device)
        {
            pixel = new Texture2D(device, 1, 1);
            pixel.SetData(new Color[] { Color.White });
        }

        public static void DrawLine(SpriteBatch spriteBatch, Color color, Vector2 from, Vector2 to)
        {
            float angle = (float)Math.Atan2(to.Y - from.Y, to.X - from.X);
            float length = Vector2.Distance(from, to);
            spriteBatch.Draw(pixel, from, null, color, angle, Vector2.Zero, new Vector2(length, 1), SpriteEffects.None, 0);
        }
    }
}
