/*
 * Checks the scores of the two fitness measures on small curves: GraphFitness against an exact and
 * an inexact curve, and SpikeFitness under its two comparison types.
 */
using System.Collections.Generic;
using Xunit;

namespace GaCa.Tests
{
    public class FitnessTests
    {
        [Fact]
        public void GraphFitnessScoresTheRmsErrorOverTheTarget()
        {
            GraphFitness fitness = new GraphFitness(new List<int> { 3, 5 });
            Assert.Equal(1.0, fitness.Calculate(new List<int> { 3, 5 }));
            // Each of the two target points is off by 1, and the third value lies past the
            // target's length.
            Assert.Equal(0.5, fitness.Calculate(new List<int> { 4, 4, 100 }));
        }

        [Fact]
        public void SpikeFitnessComparesCountsByType()
        {
            List<double> target = new List<double> { 1.0, 2.0 };
            SpikeFitness strict = new SpikeFitness(target, SpikeFitness.Comparison.StrictCount);
            SpikeFitness first = new SpikeFitness(target, SpikeFitness.Comparison.FirstVariables);

            Assert.Equal(0.0, strict.Calculate(new List<double> { 1.0, 2.0, 3.0 }));
            Assert.Equal(1.0, first.Calculate(new List<double> { 1.0, 2.0, 3.0 }));
            Assert.Equal(0.0, first.Calculate(new List<double> { 1.0 }));
            Assert.Equal(0.5, strict.Calculate(new List<double> { 2.0, 1.0 }));
        }
    }
}
