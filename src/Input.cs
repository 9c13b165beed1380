/*
 * Turns polled keyboard and mouse state into press events. Load records this frame's state for a
 * fixed set of keys and the left mouse button. Pressed is true only when a key is down now but was
 * up at the last Save, and Save makes the current state the previous one. Callers call Load, then
 * query, then Save once per frame.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework.Input;

namespace GaCa
{
    class Input
    {
        public enum Inputs { Space, MouseLeft, R, One, Two, Three, Four, Five, Six, Caps, Escape, F, Right, Left, Up, Down, D }

        Dictionary<Inputs, bool> prev;
        Dictionary<Inputs, bool> next;

        /// <summary>
        /// Every enum value gets an entry in both tables up front, so the indexers in Pressed, Load
        /// and Save always find the key.
        /// </summary>
        public Input()
        {
            prev = new Dictionary<Inputs, bool>();
            next = new Dictionary<Inputs, bool>();
            foreach (Inputs input in Enum.GetValues(typeof(Inputs)))
            {
                prev.Add(input, false);
                next.Add(input, false);
            }
        }

        public bool Pressed(Inputs key)
        {
            return !prev[key] && next[key];
        }

        public void Load()
        {
            next[Inputs.Space] = Keyboard.GetState().IsKeyDown(Keys.Space);
            next[Inputs.R] = Keyboard.GetState().IsKeyDown(Keys.R);
            next[Inputs.Caps] = Keyboard.GetState().IsKeyDown(Keys.CapsLock);
            next[Inputs.One] = Keyboard.GetState().IsKeyDown(Keys.D1);
            next[Inputs.Two] = Keyboard.GetState().IsKeyDown(Keys.D2);
            next[Inputs.Three] = Keyboard.GetState().IsKeyDown(Keys.D3);
            next[Inputs.Four] = Keyboard.GetState().IsKeyDown(Keys.D4);
            next[Inputs.Five] = Keyboard.GetState().IsKeyDown(Keys.D5);
            next[Inputs.Six] = Keyboard.GetState().IsKeyDown(Keys.D6);
            next[Inputs.Escape] = Keyboard.GetState().IsKeyDown(Keys.Escape);
            next[Inputs.MouseLeft] = Mouse.GetState().LeftButton == ButtonState.Pressed;
            next[Inputs.F] = Keyboard.GetState().IsKeyDown(Keys.F);
            next[Inputs.Right] = Keyboard.GetState().IsKeyDown(Keys.Right);
            next[Inputs.Left] = Keyboard.GetState().IsKeyDown(Keys.Left);
            next[Inputs.Up] = Keyboard.GetState().IsKeyDown(Keys.Up);
            next[Inputs.Down] = Keyboard.GetState().IsKeyDown(Keys.Down);
            next[Inputs.D] = Keyboard.GetState().IsKeyDown(Keys.D);
        }

        /// <summary>
        /// Without this copy, a held key would report Pressed on every frame instead of only the
        /// first.
        /// </summary>
        public void Save()
        {
            foreach (Inputs key in Enum.GetValues(typeof(Inputs)))
                prev[key] = next[key];
        }
    }
}
