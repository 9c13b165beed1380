/*
 * Builds a target spectrum from an 8-digit binary rule with a 3-cell neighbourhood, then gives an
 * ES and a run count to an Experiment that the game loop steps while it is Running. Each Draw
 * writes the run count and the last result. Once the experiment is Finished, Draw also writes the
 * generation statistics and the distinct rules found, and echoes that screen to the console on the
 * first finished frame only. Escape ends the game at any time.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GaCa
{
    /// <summary>
    /// Experiment screen: evolves rules towards the spectrum of a target rule, one whole ES run an
    /// update, and shows the runs and their statistics.
    /// </summary>
    public class ExperimentGame : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont font;
        Writer writer;

        Input input;
        Experiment experiment;
        int runs;
        /// <summary>
        /// Set after the first finished frame is drawn, so the summary reaches the console only
        /// once.
        /// </summary>
        bool echoed;

        public ExperimentGame(int targetRule, int runs)
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferHeight = 600;
            graphics.PreferredBackBufferWidth = 1000;
            Content.RootDirectory = "Content";
            // Every run is drawn as soon as it is done.
            IsFixedTimeStep = false;
            input = new Input();
            this.runs = runs;

            // Three cells of two states give a rule of 2^3 = 8 digits, the same length as the
            // target rule built below.
            CASettings caSettings = new CASettings
            {
                Boundary = Development.Boundary.Cyclic,
                Interpretation = Development.Interpretation.Sum,
                Neighborhood = 3,
                Size = 31,
                StatesPerCell = 2,
                DevelopmentType = Development.Type.NSteps,
                Steps = 64
            };
            string init = caSettings.GenerateState();
            // The rule number becomes 8 binary digits, most significant first: 90 gives
            // "01011010".
            CA target = new CA(Tools.DecimalToBase(targetRule, 2, 8), caSettings);

            // Candidates start from the same initial state as the target, so their spectra differ
            // only through their rules.
            ESSettings esSettings = new ESSettings
            {
                TargetGraph = new Development().Develop(target, init).HalfMagnitudes,
                InitialState = init,
                ClonesPerCandidate = 10,
                MutationRate = 0.1,
                MaxGenerations = 1000
            };
            // A fitness of 1 is an exact match of the target spectrum.
            experiment = new Experiment(new ES(caSettings, esSettings), runs, 1.0);
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Writer needs both the batch and the font, so it can only be made here, once the
            // graphics device exists.
            font = Content.Load<SpriteFont>("font1");
            writer = new Writer(spriteBatch, font);
        }

        protected override void Update(GameTime gameTime)
        {
            input.Load();
            if (input.Pressed(Input.Inputs.Escape))
                Exit();
            else if (experiment.State == Experiment.States.Running)
                experiment.Step();
            input.Save();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            writer.Begin();

            bool finished = experiment.State == Experiment.States.Finished;
            // The finished screen is printed to the console once.
            writer.Console(finished && !echoed);
            writer.WriteLine("Runs: {0} of {1}", experiment.CurrentN, runs);
            writer.WriteLine("Last rule: {0}, generations: {1}", experiment.CurrentRule, experiment.CurrentGenCount);
            if (finished)
            {
                writer.WriteLine();
                writer.WriteLine("Generations: mean {0:0.##}, deviation {1:0.##}, min {2}, max {3}",
                    experiment.FinalMean, experiment.FinalDeviation, experiment.FinalMin, experiment.FinalMax);
                // FinalRules holds one entry per distinct rule, and the number beside each is its
                // base-2 value, so "01011010" shows as 90.
                writer.WriteLine("Rules found: {0}", experiment.FinalRules.Count);
                foreach (string rule in experiment.FinalRules)
                    writer.WriteLine(Color.LightGreen, "{0} ({1})", rule, Tools.BaseToDecimal(rule, 2));
                echoed = true;
            }
            writer.Console(false);

            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
