using System.Collections.Generic;

namespace GaCa
{
    class Transition
    {
        Dictionary<string, char> transitions;

        /// <summary>
        /// Rule digit i is the next state for the configuration whose number is length - i - 1, so
        /// the first digit belongs to the highest configuration; with rule "01100100", "111" maps
        /// to '0' and "000" to '0'.
        /// </summary>
        public Transition(CA ca)
        {
            transitions = new Dictionary<string, char>();
            int length = ca.Rule.Length;
            for (int i = 0; i < length; i++)
            {
                string conf = Tools.DecimalToBase(length - i - 1, ca.Settings.StatesPerCell, ca.Settings.Neighborhood);
                transitions.Add(conf, ca.Rule[i]);
            }
        }

        public char NextState(string conf)
        {
            // Throws when conf is not a configuration of the rule's length and alphabet.
            return transitions[conf];
        }
    }
}
