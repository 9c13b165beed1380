/*
 * Holds the result of developing one CA: its state history, per-step interpretation values,
 * magnitudes and periodicity data.
 */
using System.Collections.Generic;
using System.Text;

namespace GaCa
{
    class Phenotype
    {
        public CA Genotype { get; set; }

        public List<string> States { get; set; }
        public List<int> Interpretations { get; set; }
        public List<int> Magnitudes { get; set; }
        /// <summary>
        /// Returns a new list of the first Count/2 magnitudes, rounded down: 64 entries give 32,
        /// and 7 give 3.
        /// </summary>
        public List<int> HalfMagnitudes { get { return Magnitudes.GetRange(0, Magnitudes.Count / 2); } }

        public List<double> Variables { get; set; }
        public int PrePeriodicLength { get; set; }
        public int PeriodicLength { get; set; }
        /// <summary>
        /// GetRange throws if PrePeriodicLength plus PeriodicLength exceeds the number of
        /// interpretations.
        /// </summary>
        public List<int> PeriodicPath { get { return Interpretations.GetRange(PrePeriodicLength, PeriodicLength); } }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            return str.ToString();
        }
    }
}
