/*
 * Repeats an ES run N times and summarises the results. Each Step call resets the ES and evolves
 * until the required fitness or the generation limit is reached. It then records the generation
 * count and any new successful rule. After the Nth run it sets State to Finished and computes the
 * mean, variance, deviation, minimum and maximum of the counts, keeping the last fitness values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GaCa
{
    class Experiment
    {
        public enum States { Running, Finished };

        public States State { get; set; }

        ES es;
        int N;

        double requiredFitness;

        public int CurrentN { get; set; }
        public string CurrentRule { get; set; }
        public int CurrentGenCount { get; set; }
        public List<string> FinalRules { get; set; }
        List<int> genCounts;
        /// <summary>
        /// Gets BestFitness after every generation of every run and is never cleared, so it spans
        /// all N runs.
        /// </summary>
        List<double> Fitnesses { get; set; }

        public double FinalMean { get; set; }
        public double FinalVariance { get; set; }
        public double FinalDeviation { get; set; }

        public int FinalMin { get; set; }
        public int FinalMax { get; set; }

        public List<double> FinalFitnesses { get; set; }

        public Experiment(ES es, int N, double requiredFitness)
        {
            this.N = N;
            this.es = es;
            this.requiredFitness = requiredFitness;
            CurrentN = 0;
            genCounts = new List<int>();
            State = States.Running;

            FinalRules = new List<string>();
            Fitnesses = new List<double>();
            FinalFitnesses = new List<double>();
        }

        public void Step()
        {
            es.Reset();
            int i = 0;
            while (es.BestFitness < requiredFitness && es.Generation < es.Settings.MaxGenerations)
            {
                es.Step();
                ++i;

                Fitnesses.Add(es.BestFitness);
                // Every 1000th generation of a run echoes the current best fitness to the console
                // as a progress trace.
                if (i % 1000 == 0)
                    Console.Write("{0}\t", es.BestFitness);
            }

            CurrentRule = es.BestCA.Rule;
            CurrentGenCount = es.Generation;
            genCounts.Add(CurrentGenCount);
            // A rule is stored only when its run reached the required fitness, and only once even
            // if several runs find it.
            if (es.BestFitness >= requiredFitness && FinalRules.IndexOf(CurrentRule) == -1)
                FinalRules.Add(CurrentRule);

            CurrentN += 1;
            if (CurrentN >= N)
            {
                State = States.Finished;
                Calculate();
                Console.Write("{0}\t", es.BestFitness);
            }
        }

        /// <summary>
        /// Uses population statistics, dividing by the run count: counts 10, 20 and 30 give a mean
        /// of 20, a variance of 200/3 ≈ 66.7 and a deviation of ≈ 8.16. FinalFitnesses is the last
        /// 100 entries of Fitnesses, which can reach back into earlier runs when the final run was
        /// shorter than 100 generations.
        /// </summary>
        private void Calculate()
        {
            double sum = 0;
            foreach (int val in genCounts)
                sum += val;
            FinalMean = sum / genCounts.Count;

            sum = 0;
            foreach (int val in genCounts)
            {
                double diff = val - FinalMean;
                sum += diff * diff;
            }
            FinalVariance = sum / genCounts.Count;
            FinalDeviation = Math.Sqrt(FinalVariance);

            FinalMin = genCounts.Min();
            FinalMax = genCounts.Max();

            FinalRules.Sort();

            if (Fitnesses.Count > 100)
                FinalFitnesses = Fitnesses.GetRange(Fitnesses.Count - 100, 100);
            else
                FinalFitnesses = Fitnesses;
        }
    }
}
