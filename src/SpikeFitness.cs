/*
 * Scores a list of real-valued variables as 1/(1 + RMS difference) over the target's length. It
 * returns 0 when the candidate has too few values, or, under StrictCount, any count other than the
 * target's.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GaCa
{
    class SpikeFitness
    {
        public enum Comparison { StrictCount, FirstVariables };
        List<double> targetVariables;
        int varCount;
        Comparison type;

        public SpikeFitness(List<double> targetVariables, Comparison type)
        {
            this.targetVariables = targetVariables;
            varCount = targetVariables.Count;
            this.type = type;
        }

        public double Calculate(List<double> candidateVariables)
        {
            // For example, with target [1, 2] and candidate [1, 2, 5], StrictCount returns 0,
            // while FirstVariables ignores the 5 and returns 1.
            if (type == Comparison.StrictCount && candidateVariables.Count != varCount)
                return 0.0;
            if (candidateVariables.Count < varCount)
                return 0.0;
            double diffsSum = 0;
            for (int i = 0; i < varCount; i++)
            {
                double diff = targetVariables[i] - candidateVariables[i];
                diffsSum += diff * diff;
            }
            return 1.0 / (1.0 + Math.Sqrt(diffsSum / varCount));
        }
    }
}
