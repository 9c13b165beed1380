/*
 * Drives both screens frame by frame with RunOneFrame: the viewer through key presses written into
 * the keyboard state, and the experiment screen through one frame with the console captured.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GaCa.Tests
{
    public class GameTests
    {
        [Fact]
        public void ViewerRestoresItsStartOnRAndSkipsPresetsThatDoNotFit()
        {
            using (var game = new SettingsGame())
            {
                game.RunOneFrame();

                // Keys go down and up as the window hands them on.
                var keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                // A key has to be seen down in one frame and up in the next, so each press takes
                // two frames.
                void Press(Keys key)
                {
                    keys.Add(key);
                    game.RunOneFrame();
                    keys.Clear();
                    game.RunOneFrame();
                }

                // Down shrinks Size, R restores the start.
                Press(Keys.Down);
                Press(Keys.R);
                var menu = (Menu)typeof(SettingsGame).GetField("menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
                // These are the start values, the same as the experiment screen's: 31 cells, 2
                // states, 3 neighbours and 64 steps.
                Assert.Equal(new[] { 31, 2, 3, 64 }, new[] { menu.Settings.Size, menu.Settings.StatesPerCell, menu.Settings.Neighborhood, menu.Settings.Steps });

                // With 3 states the binary preset rule 90 does not fit, and the viewer goes on.
                Press(Keys.Right);
                Press(Keys.Up);
                // Nothing is asserted after this press: the test passes if the frame does not
                // throw.
                Press(Keys.D4);
            }
        }

        [Fact]
        public void ExperimentScreenRunsAndEchoesItsSummary()
        {
            var console = new StringWriter();
            var stdout = System.Console.Out;
            System.Console.SetOut(console);
            try
            {
                // With one run, the first Update finishes the experiment, so the same frame's Draw
                // echoes the finished screen.
                using (var game = new ExperimentGame(90, 1))
                    game.RunOneFrame();
            }
            finally
            {
                // Restored in finally, so a failure does not leave later output captured.
                System.Console.SetOut(stdout);
            }
            Assert.Contains("Runs: 1 of 1", console.ToString());
            Assert.Contains("Rules found:", console.ToString());
        }
    }
}
