using System;
using System.Collections.Generic;
using System.Text;

namespace GaCa
{
    /// <summary>
    /// Develops a CA from an initial state into a Phenotype: its states, their interpretation and
    /// that curve's magnitude spectrum.
    /// </summary>
    class Development
    {
        public enum Boundary { Cyclic }
        public enum Interpretation { Sum }
        public enum Type { NSteps }

        /// <summary>
        /// NSteps: Steps states, the first being initialState; the ends of a state wrap round
        /// (Cyclic) and each state is read as the sum of its cells (Sum).
        /// </summary>
        public Phenotype Develop(CA ca, string initialState)
        {
            Transition transition = new Transition(ca);
            Phenotype phenotype = new Phenotype
            {
                Genotype = ca,
                States = new List<string>(),
                Interpretations = new List<int>()
            };

            string state = initialState;
            for (int step = 0; step < ca.Settings.Steps; step++)
            {
                if (step > 0)
                    state = NextState(transition, state, ca.Settings.Neighborhood);
                phenotype.States.Add(state);

                int sum = 0;
                foreach (char cell in state)
                    sum += cell - '0';
                phenotype.Interpretations.Add(sum);
            }

            phenotype.Magnitudes = Magnitudes(phenotype.Interpretations);
            return phenotype;
        }

        /// <summary>
        /// Each cell takes the rule's digit for the Neighborhood cells that start Neighborhood / 2
        /// cells to its left.
        /// </summary>
        private string NextState(Transition transition, string state, int neighborhood)
        {
            int length = state.Length;
            StringBuilder next = new StringBuilder(length);
            char[] conf = new char[neighborhood];
            for (int i = 0; i < length; i++)
            {
                for (int j = 0; j < neighborhood; j++)
                    conf[j] = state[((i - neighborhood / 2 + j) % length + length) % length];
                next.Append(transition.NextState(new string(conf)));
            }
            return next.ToString();
        }

        /// <summary>
        /// Magnitudes of the discrete Fourier transform, one a point, rounded.
        /// </summary>
        private List<int> Magnitudes(List<int> curve)
        {
            int n = curve.Count;
            List<int> magnitudes = new List<int>();
            for (int k = 0; k < n; k++)
            {
                double re = 0, im = 0;
                for (int t = 0; t < n; t++)
                {
                    double angle = 2 * Math.PI * k * t / n;
                    re += curve[t] * Math.Cos(angle);
                    im -= curve[t] * Math.Sin(angle);
                }
                magnitudes.Add((int)Math.Round(Math.Sqrt(re * re + im * im)));
            }
            return magnitudes;
        }
    }
}
