/*
 * Holds the parameters of one cellular automaton and builds things from them: a fresh CA, a random
 * starting state string, an independent copy, and a table of display strings keyed by Setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GaCa
{
    class CASettings
    {
        public enum Setting { Size, StatesPerCell, Neighborhood, Boundary, Interpretation, DevelopmentType }

        public int Size { get; set; }
        public Development.Boundary Boundary { get; set; }

        public int StatesPerCell { get; set; }
        public int Neighborhood { get; set; }
        public Development.Interpretation Interpretation { get; set; }

        public int Periods { get; set; }
        public int Threshold { get; set; }

        public Development.Type DevelopmentType { get; set; }
        public int Steps { get; set; }

        /// <summary>
        /// Only the six properties named in Setting are listed. Periods, Threshold and Steps are
        /// left out, and each value is its ToString text.
        /// </summary>
        public Dictionary<Setting, string> Dictionary()
        {
            var dict = new Dictionary<Setting, string>();
            dict.Add(Setting.Size, Size.ToString());
            dict.Add(Setting.StatesPerCell, StatesPerCell.ToString());
            dict.Add(Setting.Neighborhood, Neighborhood.ToString());
            dict.Add(Setting.Boundary, Boundary.ToString());
            dict.Add(Setting.Interpretation, Interpretation.ToString());
            dict.Add(Setting.DevelopmentType, DevelopmentType.ToString());

            return dict;
        }

        /// <summary>
        /// A copy that can be edited without changing these settings.
        /// </summary>
        public CASettings Copy()
        {
            return (CASettings)MemberwiseClone();
        }

        public CA GenerateCA()
        {
            return new CA(this);
        }

        /// <summary>
        /// Appends one Tools.Random.Next(StatesPerCell) draw per cell, in cell order, so the string
        /// starts at cell 0. A Size of 0 gives an empty string.
        /// </summary>
        public string GenerateState()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Size; i++)
            {
                sb.Append(Tools.Random.Next(StatesPerCell));
            }
            return sb.ToString();
        }
    }
}
