using System;
using System.Text;

namespace GaCa
{
    /// <summary>
    /// One-dimensional cellular automaton: a rule of StatesPerCell ^ Neighborhood digits, the
    /// first digit for the highest configuration.
    /// </summary>
    class CA
    {
        CASettings settings;

        public string Rule { get; set; }

        /// <summary>
        /// A rule that no longer has the number of digits the settings ask for is replaced by a
        /// random one; a rule of the right length is kept.
        /// </summary>
        public CASettings Settings
        {
            get { return settings; }
            set
            {
                settings = value;
                int length = (int)Math.Pow(settings.StatesPerCell, settings.Neighborhood);
                if (Rule == null || Rule.Length != length)
                    Rule = RandomRule(length);
            }
        }

        public CA(CASettings settings)
        {
            Settings = settings;
        }

        public CA(string rule, CASettings settings)
        {
            Rule = rule;
            Settings = settings;
        }

        private string RandomRule(int length)
        {
            StringBuilder rule = new StringBuilder();
            for (int i = 0; i < length; i++)
                rule.Append(Tools.Random.Next(settings.StatesPerCell));
            return rule.ToString();
        }
    }
}
