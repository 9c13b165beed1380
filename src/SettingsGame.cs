/*
 * Interactive viewer for one cellular automaton. It develops a CA from a fixed starting state,
 * then draws the resulting space-time diagram, interpretation bars and magnitude bars, and lists
 * the current settings. Key presses swap in preset rules, restore the starting setup, or move
 * through and change settings via the menu. Every change that affects the CA re-runs
 * Development.Develop, so the drawn phenotype matches the current rule, settings and initial
 * state. Input is polled in Update, with Load first and Save last, so each press acts once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GaCa
{
    public class SettingsGame : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont font;
        Texture2D square;

        CASettings.Setting Setting { get; set; }

        Input input;
        Phenotype phenotype;
        Development development;
        CA ca;
        Menu menu;
        string init;
        CASettings initialSettings;
        string initialState;

        public SettingsGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferHeight = 600;
            graphics.PreferredBackBufferWidth = 1000;
            Content.RootDirectory = "Content";
            input = new Input();

            CASettings caSettings = new CASettings
            {
                Boundary = Development.Boundary.Cyclic,
                Interpretation = Development.Interpretation.Sum,
                Neighborhood = 3,
                Size = 31,
                StatesPerCell = 2,
                Periods = 10,
                DevelopmentType = Development.Type.NSteps,
                Steps = 64
            };

            // Builds the starting state as cell i = i mod StatesPerCell, so 31 two-state cells
            // give 0101…010. The local builder shadows the init field, hence this.init below.
            StringBuilder init = new StringBuilder();
            for (int i = 0; i < caSettings.Size; i++)
                init.Append(i % caSettings.StatesPerCell);
            this.init = init.ToString();
            // Copied before the settings object is handed to the CA and menu, so the values R
            // restores stay as built here.
            initialSettings = caSettings.Copy();
            initialState = this.init;

            ca = new CA(caSettings);
            menu = new Menu(caSettings);
            development = new Development();
            phenotype = development.Develop(ca, this.init);
        }

        protected override void Initialize()
        {
            IsMouseVisible = true;
            base.Initialize();
            LineBatch.Init(GraphicsDevice);
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Content.Load<SpriteFont>("font1");
            square = new Texture2D(GraphicsDevice, 1, 1);
            square.SetData(new Color[] { Color.White });
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            input.Load();
            // Space and 1-6 load their preset rules only where they fit (see One below).
            bool presetsFit = ca.Settings.StatesPerCell == 2 && ca.Settings.Neighborhood == 3;
            if (presetsFit && input.Pressed(Input.Inputs.Space))
            {
                // Space builds a fresh CA from the current settings and gives it the preset rule.
                // The number keys instead overwrite the rule of the existing CA.
                ca = ca.Settings.GenerateCA();
                // With two states and a three-cell neighbourhood there are 2^3 = 8 configurations,
                // so each preset is an 8-digit base-2 rule built from its decimal number.
                ca.Rule = Tools.DecimalToBase(97, 2, 8);
                phenotype = development.Develop(ca, init);
            }
            if (input.Pressed(Input.Inputs.R))
            {
                // R restores the settings and initial state the viewer started with; the menu and
                // the CA share the same settings object after this.
                menu.Settings = initialSettings.Copy();
                ca.Settings = menu.Settings;
                init = initialState;
                phenotype = development.Develop(ca, init);
            }
            if (presetsFit && input.Pressed(Input.Inputs.One))
            {
                ca.Rule = Tools.DecimalToBase(100, 2, 8);
                phenotype = development.Develop(ca, init);
            }
            if (presetsFit && input.Pressed(Input.Inputs.Two))
            {
                ca.Rule = Tools.DecimalToBase(112, 2, 8);
                phenotype = development.Develop(ca, init);
            }
            if (presetsFit && input.Pressed(Input.Inputs.Three))
            {
                ca.Rule = Tools.DecimalToBase(7, 2, 8);
                phenotype = development.Develop(ca, init);
            }
            if (presetsFit && input.Pressed(Input.Inputs.Four))
            {
                ca.Rule = Tools.DecimalToBase(90, 2, 8);
                phenotype = development.Develop(ca, init);
            }
            if (presetsFit && input.Pressed(Input.Inputs.Five))
            {
                ca.Rule = Tools.DecimalToBase(30, 2, 8);
                phenotype = development.Develop(ca, init);
            }
            if (presetsFit && input.Pressed(Input.Inputs.Six))
            {
                ca.Rule = Tools.DecimalToBase(110, 2, 8);
                phenotype = development.Develop(ca, init);
            }

            if (input.Pressed(Input.Inputs.Right))
                menu.Next();
            if (input.Pressed(Input.Inputs.Left))
                menu.Prev();
            // After Decrease, the initial state is cut to the new Size when it is longer, so it
            // never has more cells than the CA. For example, going from 31 to 30 drops the last
            // character.
            if (input.Pressed(Input.Inputs.Down))
            {
                menu.Decrease();
                ca.Settings = menu.Settings;
                if (init.Length > ca.Settings.Size)
                    init = init.Substring(0, ca.Settings.Size);
                phenotype = development.Develop(ca, init);
            }
            if (input.Pressed(Input.Inputs.Up))
            {
                menu.Increase();
                ca.Settings = menu.Settings;
                // One cell is added per press, continuing the alternating pattern: a state of odd
                // length 31 ends in 0, so 1 is appended.
                if (init.Length < ca.Settings.Size)
                    init += (init.Length % 2 == 1 ? "1" : "0");
                phenotype = development.Develop(ca, init);
            }

            // Saved last, so the next frame's Pressed compares against this frame's keys.
            input.Save();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.White);

            spriteBatch.Begin();

            // Space-time diagram: column j is step j at x = 10 + j, and cell i is drawn at y = 100
            // + Size - i, so cell 0 is at the bottom.
            for (int i = 0; i < phenotype.Genotype.Settings.Size; i++)
                for (int j = 0; j < phenotype.States.Count; j++)
                {
                    int val = (int)char.GetNumericValue(phenotype.States[j][i]);
                    // Shade falls from white to black across the states. With 3 states, state 0
                    // gives 255, state 1 gives 255 - 127 = 128, and state 2 gives 0.
                    int colorVal = 255 - val * 255 / (menu.Settings.StatesPerCell - 1);
                    Color color = new Color(colorVal, colorVal, colorVal);
                    Tools.DrawPoint(spriteBatch, color, new Vector2(10 + j, 100 + (phenotype.Genotype.Settings.Size - i)));
                }

            // One bar per step rises from y = 260 + Size by the interpretation value divided by 64
            // in integers. A value of 640 draws 10 pixels, and values under 64 draw nothing.
            for (int i = 0; i < phenotype.States.Count; i++)
                Tools.DrawLine(spriteBatch, Color.Black, new Vector2(10 + i, 260 + menu.Settings.Size), new Vector2(10 + i, 260 + menu.Settings.Size - phenotype.Interpretations[i] / 64));

            int magnitudeBound = 500;
            for (int i = 0; i < phenotype.Magnitudes.Count; i++)
            {
                // Bars rise from y 590 by half the magnitude, capped at y 500, which is 90 pixels.
                // A magnitude of 300 would reach 440 and is held at 500.
                int high = 590 - phenotype.Magnitudes[i] / 2;
                if (high < magnitudeBound)
                    high = magnitudeBound;
                Tools.DrawLine(spriteBatch, Color.Black, new Vector2(10 + i, 590), new Vector2(10 + i, high));
            }

            spriteBatch.DrawString(font, string.Format("Initial: {0}", init), new Vector2(10, 10), Color.Black);
            spriteBatch.DrawString(font, string.Format("Rule: {0} ({1})", phenotype.Genotype.Rule, Tools.BaseToDecimal(phenotype.Genotype.Rule, menu.Settings.StatesPerCell)), new Vector2(10, 30), Color.Black);

            int padding = 10;
            int cursor = padding;
            foreach (var kvp in menu.Settings.Dictionary())
            {
                spriteBatch.DrawString(font, kvp.Key.ToString(), new Vector2(cursor, 50), menu.Current == kvp.Key ? Color.Red : Color.Black);
                spriteBatch.DrawString(font, kvp.Value, new Vector2(cursor, 70), Color.Black);
                // Each column advances by an estimated 10 pixels per character of the setting
                // name, plus padding, so "Size" takes 50 pixels. The menu's current setting is
                // drawn in red.
                cursor += kvp.Key.ToString().Length * 10 + padding;
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
