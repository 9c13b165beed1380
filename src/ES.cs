/*
 * Runs a mutation-only evolution of CA rules. Each generation, the current best CA is cloned with
 * per-digit mutations, and every clone is developed from the fixed initial state. Each clone is
 * scored by GraphFitness, which compares the first half of its magnitudes against the target
 * graph, and the top-scoring clone becomes the new best. Reset starts another run with the fitness
 * and generation count at zero and a new CA built from the settings.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GaCa
{
    class ES
    {
        GraphFitness fitness;
        Development development;

        public CA BestCA { get; set; }
        public Phenotype BestPhenotype { get; set; }
        public double BestFitness { get; set; }
        public string BestFinalState { get; set; }

        public int Generation { get; set; }

        public CASettings CASettings { get; set; }
        public ESSettings Settings { get; set; }

        public ES(CASettings caSettings, ESSettings esSettings)
        {
            CASettings = caSettings;
            Settings = esSettings;

            development = new Development();
            fitness = new GraphFitness(esSettings.TargetGraph);
            BestCA = new CA(caSettings);
            BestPhenotype = development.Develop(BestCA, esSettings.InitialState);
            BestFitness = fitness.Calculate(BestPhenotype.HalfMagnitudes);

            Generation = 0;
        }

        public void Reset()
        {
            Reset(Settings);
        }

        public void Reset(ESSettings esSettings)
        {
            Settings = esSettings;
            fitness = new GraphFitness(esSettings.TargetGraph);
            // A BestFitness of 0 keeps loops such as Experiment's running until Step has scored
            // real clones, since any required fitness above 0 is not yet met. BestPhenotype is not
            // rebuilt here.
            BestFitness = 0;
            Generation = 0;
            BestCA = new CA(CASettings);
        }

        public void Step()
        {
            UpdateWinner(GetClones(BestCA));
            Generation++;
        }

        private List<CA> GetClones(CA origin)
        {
            List<CA> clones = new List<CA>();
            for (int i = 0; i < Settings.ClonesPerCandidate; i++)
                clones.Add(Mutate(origin));
            return clones;
        }

        /// <summary>
        /// The parent is not among the candidates, so BestFitness can fall between generations. A
        /// tie keeps the earlier clone, because only a strictly higher score replaces it.
        /// </summary>
        private void UpdateWinner(List<CA> clones)
        {
            double bestFitness = 0;
            CA bestCA = null;
            foreach (CA clone in clones)
            {
                Phenotype pheno = development.Develop(clone, Settings.InitialState);
                double cloneFitness = fitness.Calculate(pheno.HalfMagnitudes);

                if (cloneFitness > bestFitness)
                {
                    bestCA = clone;
                    bestFitness = cloneFitness;
                }
            }

            BestCA = bestCA;
            BestFitness = bestFitness;
        }

        /// <summary>
        /// Each rule digit is passed through Tools.Flip independently, with probability
        /// MutationRate. With a rate of 0.1 and an 8-digit rule, about 0.8 digits change per clone.
        /// </summary>
        private CA Mutate(CA ca)
        {
            StringBuilder rule = new StringBuilder(ca.Rule);
            for (int i = 0; i < ca.Rule.Length; i++)
                if (Tools.Random.NextDouble() < Settings.MutationRate)
                    rule[i] = Tools.Flip(rule[i], CASettings.StatesPerCell);
            return new CA(rule.ToString(), ca.Settings);
        }
    }
}
