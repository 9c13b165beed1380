using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GaCa
{
    static class Tools
    {
        /// <summary>
        /// The one generator that every random choice draws from.
        /// </summary>
        public static Random Random { get; set; } = new Random();

        /// <summary>
        /// length digits of value in base toBase, most significant first, padded with zeros.
        /// </summary>
        public static string DecimalToBase(int value, int toBase, int length)
        {
            char[] digits = new char[length];
            for (int i = length - 1; i >= 0; i--)
            {
                digits[i] = (char)('0' + value % toBase);
                value /= toBase;
            }
            return new string(digits);
        }

        public static long BaseToDecimal(string digits, int fromBase)
        {
            long value = 0;
            foreach (char digit in digits)
                value = value * fromBase + (digit - '0');
            return value;
        }

        /// <summary>
        /// Another digit below states, chosen at random; with 2 states '0' and '1' swap.
        /// </summary>
        public static char Flip(char digit, int states)
        {
            return (char)('0' + (digit - '0' + 1 + Random.Next(states - 1)) % states);
        }

        public static void DrawLine(SpriteBatch spriteBatch, Color color, Vector2 from, Vector2 to)
        {
            LineBatch.DrawLine(spriteBatch, color, from, to);
        }

        public static void DrawPoint(SpriteBatch spriteBatch, Color color, Vector2 point)
        {
            LineBatch.DrawLine(spriteBatch, color, point, point + Vector2.UnitX);
        }
    }
}
