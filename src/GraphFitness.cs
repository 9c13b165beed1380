/*
 * Scores a candidate integer sequence as 1/(1 + RMS difference) against a target, over the
 * target's length. For example, target [2,4] and candidate [1,4] give an RMS of √0.5 ≈ 0.707 and a
 * fitness of ≈ 0.586.
 */
using System;
using System.Collections.Generic;

namespace GaCa
{
    class GraphFitness
    {
        List<int> target;
        int count;

        public GraphFitness(List<int> target)
        {
            this.target = target;
            count = target.Count;
        }

        public double Calculate(List<int> candidate)
        {
            double diffsSum = 0;

            // Extra candidate entries are ignored; a candidate shorter than the target throws on
            // indexing.
            for (int i = 0; i < count; i++)
            {
                double diff = target[i] - candidate[i];
                diffsSum += diff * diff;
            }

            return 1 / (1 + Math.Sqrt(diffsSum / count));
        }
    }
}
