using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GaCa.Tests
{
    public class GameTests
    {
        [Fact]
        public void ViewerRunsOneFrame()
        {
            using (var game = new SettingsGame())
                game.RunOneFrame();
        }

        [Fact]
        public void ExperimentScreenRunsAndEchoesItsSummary()
        {
            var console = new StringWriter();
            var stdout = System.Console.Out;
            System.Console.SetOut(console);
            try
            {
                using (var game = new ExperimentGame(90, 1))
                    game.RunOneFrame();
            }
            finally
            {
                System.Console.SetOut(stdout);
            }
            Assert.Contains("Runs: 1 of 1", console.ToString());
            Assert.Contains("Rules found:", console.ToString());
        }
    }
}
