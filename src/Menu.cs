using System;

namespace GaCa
{
    /// <summary>
    /// The viewer's settings row: one setting is current, and the arrow keys move it or change
    /// its value.
    /// </summary>
    class Menu
    {
        public CASettings Settings { get; set; }
        public CASettings.Setting Current { get; set; }

        public Menu(CASettings settings)
        {
            Settings = settings;
            Current = default(CASettings.Setting);
        }

        public void Next()
        {
            Current = Step(Current, 1);
        }

        public void Prev()
        {
            Current = Step(Current, -1);
        }

        public void Increase()
        {
            Change(1);
        }

        public void Decrease()
        {
            Change(-1);
        }

        private void Change(int delta)
        {
            switch (Current)
            {
                case CASettings.Setting.Size:
                    Settings.Size = Math.Max(1, Settings.Size + delta);
                    break;
                case CASettings.Setting.StatesPerCell:
                    // A cell is one character, and the viewer's grey levels need at least 2 states.
                    Settings.StatesPerCell = Math.Min(10, Math.Max(2, Settings.StatesPerCell + delta));
                    break;
                case CASettings.Setting.Neighborhood:
                    Settings.Neighborhood = Math.Max(1, Settings.Neighborhood + delta);
                    break;
                case CASettings.Setting.Boundary:
                    Settings.Boundary = Step(Settings.Boundary, delta);
                    break;
                case CASettings.Setting.Interpretation:
                    Settings.Interpretation = Step(Settings.Interpretation, delta);
                    break;
                case CASettings.Setting.DevelopmentType:
                    Settings.DevelopmentType = Step(Settings.DevelopmentType, delta);
                    break;
            }
        }

        /// <summary>
        /// The next or previous member of an enum, wrapping round.
        /// </summary>
        private static T Step<T>(T value, int delta) where T : struct, Enum
        {
            T[] values = Enum.GetValues<T>();
            int index = Array.IndexOf(values, value);
            return values[(index + delta + values.Length) % values.Length];
        }
    }
}
