/*
 * Lays out text on screen with a moving cursor and can echo it to the console. Begin puts the
 * cursor at (10, 10), and WriteLine draws and moves to the start of the next 20-pixel row. Write
 * draws and moves right by an estimated width, wrapping once past x 600. Drawing goes through the
 * given SpriteBatch, so calls belong between its Begin and End.
 */
using System;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GaCa
{
    class Writer
    {
        SpriteBatch spriteBatch;
        SpriteFont font;
        bool console;

        public int Y { get; set; }
        public int X { get; set; }

        public Writer(SpriteBatch spriteBatch, SpriteFont font)
        {
            this.spriteBatch = spriteBatch;
            this.font = font;
            Y = 10;
            X = 10;
            console = false;
        }

        public void Begin()
        {
            Y = 10;
            X = 10;
        }

        public void Console(bool console)
        {
            this.console = console;
        }

        public void WriteLine()
        {
            X = 10;
            Y += 20;
        }

        public void WriteLine(string text, params object[] args)
        {
            WriteLine(Color.White, text, args);
        }

        public void WriteLine(Color color, string text, params object[] args)
        {
            string final = string.Format(text, args);
            spriteBatch.DrawString(font, final, new Vector2(X, Y), color);
            Y += 20;
            X = 10;

            if (console)
                System.Console.WriteLine(final);
        }

        /// <summary>
        /// The text is still passed to string.Format with no arguments, so literal braces must be
        /// doubled.
        /// </summary>
        public void Write(bool stillRun, string text)
        {
            Write(stillRun, Color.White, text);
        }

        public void Write(string text, params object[] args)
        {
            Write(false, Color.White, text, args);
        }

        public void Write(Color color, string text, params object[] args)
        {
            Write(false, color, text, args);
        }

        /// <summary>
        /// With stillRun true the cursor does not move, so the next write starts at the same spot.
        /// Otherwise X grows by 10 per character plus 10; for example, "abc" starting at 10 moves
        /// the cursor to 50.
        /// </summary>
        public void Write(bool stillRun, Color color, string text, params object[] args)
        {
            string final = string.Format(text, args);
            spriteBatch.DrawString(font, final, new Vector2(X, Y), color);

            if (console)
                System.Console.Write(final);

            if (!stillRun)
            {
                X += final.Length * 10 + 10;
                if (X > 600)
                {
                    X = 10;
                    Y += 20;
                }
            }
        }
    }
}
