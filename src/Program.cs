using System;

namespace GaCa
{
    static class Program
    {
        /// <summary>
        /// No arguments start the viewer; "experiment RULE RUNS" starts RUNS evolutions towards the
        /// spectrum of the 3-cell, 2-state rule RULE.
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "experiment")
            {
                using (var game = new ExperimentGame(int.Parse(args[1]), int.Parse(args[2])))
                    game.Run();
            }
            else
            {
                using (var game = new SettingsGame())
                    game.Run();
            }
        }
    }
}
