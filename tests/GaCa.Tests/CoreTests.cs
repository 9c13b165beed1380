/*
 * Checks the core pieces against small hand-worked cases: development of a 7-cell binary
 * automaton, when a CA keeps or replaces its rule, base conversion and digit flips, one ES
 * generation, and how an Experiment gathers its runs. Settings builds the shared 3-cell, 2-state,
 * cyclic configuration. Target builds an ES goal from rule "01011010" developed from a single live
 * cell.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace GaCa.Tests
{
    public class CoreTests
    {
        static CASettings Settings(int size = 7, int steps = 3)
        {
            return new CASettings
            {
                Boundary = Development.Boundary.Cyclic,
                Interpretation = Development.Interpretation.Sum,
                Neighborhood = 3,
                Size = size,
                StatesPerCell = 2,
                DevelopmentType = Development.Type.NSteps,
                Steps = steps
            };
        }

        [Fact]
        public void DevelopGivesStatesSumsAndSpectrum()
        {
            // With the first rule digit for "111", neighbourhoods "001" and "100" give '1' and
            // "010" gives '0'. So the lone 1 moves out to cells 2 and 4, then to cells 1 and 5.
            // The sums 1, 2, 2 give a DFT magnitude of 5 at k = 0 and |1 + 2·(−1)| = 1 at k = 1
            // and k = 2.
            Phenotype phenotype = new Development().Develop(new CA("01011010", Settings()), "0001000");

            Assert.Equal(new[] { "0001000", "0010100", "0100010" }, phenotype.States);
            Assert.Equal(new[] { 1, 2, 2 }, phenotype.Interpretations);
            Assert.Equal(new[] { 5, 1, 1 }, phenotype.Magnitudes);

            // The ends wrap round: cell 0's left neighbour is the last cell.
            Assert.Equal("0100001", new Development().Develop(new CA("01011010", Settings()), "1000000").States[1]);
        }

        [Fact]
        public void CAKeepsItsRuleUnlessTheSettingsNeedAnotherLength()
        {
            CASettings settings = Settings();
            CA ca = new CA("01100100", settings);
            // Only Size differs, and the rule length depends on StatesPerCell and Neighborhood
            // alone, so the 8-digit rule stays.
            ca.Settings = Settings(size: 40);
            Assert.Equal("01100100", ca.Rule);

            // The same settings object is changed and assigned again; the setter checks again,
            // needs 3^3 = 27 digits, and draws a random rule of digits 0 to 2.
            settings.StatesPerCell = 3;
            ca.Settings = settings;
            Assert.Equal(27, ca.Rule.Length);
            Assert.All(ca.Rule, digit => Assert.InRange(digit, '0', '2'));
        }

        [Fact]
        public void ToolsConvertBasesAndFlipDigits()
        {
            // 5 in base 3 is 1·3 + 2, padded with a zero to three digits.
            Assert.Equal("012", Tools.DecimalToBase(5, 3, 3));
            Assert.Equal(100, Tools.BaseToDecimal("01100100", 2));

            // With more than 2 states a flip picks another digit.
            for (int i = 0; i < 20; i++)
                Assert.Contains(Tools.Flip('1', 3), "02");
        }

        /// <summary>
        /// Every ES built from this starts from one live cell and makes 3 clones per candidate.
        /// </summary>
        static ESSettings Target(CASettings settings, double mutationRate, int maxGenerations)
        {
            string init = "0001000";
            return new ESSettings
            {
                TargetGraph = new Development().Develop(new CA("01011010", settings), init).HalfMagnitudes,
                InitialState = init,
                ClonesPerCandidate = 3,
                MutationRate = mutationRate,
                MaxGenerations = maxGenerations
            };
        }

        [Fact]
        public void ESKeepsTheBestCloneOfEachGeneration()
        {
            CASettings settings = Settings(steps: 8);
            ES es = new ES(settings, Target(settings, 0, 10));
            // Seeding BestCA with the target rule makes the outcome of one generation predictable.
            es.BestCA = new CA("01011010", settings);

            // Unmutated clones of the target rule match its spectrum exactly.
            es.Step();
            Assert.Equal("01011010", es.BestCA.Rule);
            Assert.Equal(1.0, es.BestFitness);
            Assert.Equal(1, es.Generation);

            // With 2 states a mutation rate of 1 flips every digit.
            es.Settings.MutationRate = 1;
            es.Step();
            // Flipping every digit of "01011010" gives its complement "10100101".
            Assert.Equal("10100101", es.BestCA.Rule);
            Assert.True(es.BestFitness < 1.0);
        }

        [Fact]
        public void ExperimentGathersItsRuns()
        {
            CASettings settings = Settings(steps: 8);

            // A fitness above 1 is never reached, so every run lasts MaxGenerations.
            Experiment unreachable = new Experiment(new ES(settings, Target(settings, 0.1, 5)), 3, 1.5);
            unreachable.Step();
            unreachable.Step();
            Assert.Equal(Experiment.States.Running, unreachable.State);
            unreachable.Step();
            Assert.Equal(Experiment.States.Finished, unreachable.State);
            Assert.Equal(5, unreachable.FinalMean);
            Assert.Equal(0, unreachable.FinalDeviation);
            Assert.Equal(5, unreachable.FinalMin);
            Assert.Equal(5, unreachable.FinalMax);
            Assert.Empty(unreachable.FinalRules);

            // A fitness of 0 is reached at once: each run's rule is kept once, sorted.
            Experiment reached = new Experiment(new ES(settings, Target(settings, 0.1, 5)), 6, 0);
            List<string> rules = new List<string>();
            while (reached.State == Experiment.States.Running)
            {
                reached.Step();
                rules.Add(reached.CurrentRule);
            }
            // A FinalMax of 0 shows that every run stopped at generation 0.
            Assert.Equal(0, reached.FinalMax);
            Assert.Equal(rules.Distinct().OrderBy(rule => rule), reached.FinalRules);
        }
    }
}
