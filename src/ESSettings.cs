/*
 * Holds an evolution run's parameters as plain properties with no validation. ES reads the target
 * graph, clone count, mutation rate and initial state from it, and Experiment reads
 * MaxGenerations.
 */
using System;
using System.Collections.Generic;

namespace GaCa
{
    class ESSettings
    {
        public List<double> TargetVariables { get; set; }
        public List<int> TargetGraph { get; set; }

        public int ClonesPerCandidate { get; set; }
        public double MutationRate { get; set; }

        public SpikeFitness.Comparison FitnessType { get; set; }
        public int FitnessDecimals { get; set; }

        public string InitialState { get; set; }
        public string FinalState { get; set; }
        public int DevelopmentSteps { get; set; }
        public int MaxGenerations { get; set; }
    }
}
