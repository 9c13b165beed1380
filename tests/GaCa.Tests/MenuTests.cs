/*
 * Walks a Menu through the settings and checks that the current setting wraps round both ways and
 * that the values stay within their bounds.
 */
using Xunit;

namespace GaCa.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuStepsWrapsAndKeepsBounds()
        {
            // Size and Neighborhood start at their lower bound of 1, so one Decrease shows the
            // clamp.
            Menu menu = new Menu(new CASettings { Size = 1, StatesPerCell = 2, Neighborhood = 1 });

            // Current wraps round both ways.
            Assert.Equal(CASettings.Setting.Size, menu.Current);
            menu.Prev();
            // Prev from the first setting wraps round to the last one, DevelopmentType.
            Assert.Equal(CASettings.Setting.DevelopmentType, menu.Current);
            menu.Next();
            menu.Next();
            Assert.Equal(CASettings.Setting.StatesPerCell, menu.Current);

            // StatesPerCell stays from 2 to 10.
            menu.Decrease();
            Assert.Equal(2, menu.Settings.StatesPerCell);
            // Ten increases from 2 would reach 12, but the value stops at 10.
            for (int i = 0; i < 10; i++)
                menu.Increase();
            Assert.Equal(10, menu.Settings.StatesPerCell);

            // Size and Neighborhood never go below 1.
            menu.Prev();
            menu.Decrease();
            Assert.Equal(1, menu.Settings.Size);
            menu.Increase();
            Assert.Equal(2, menu.Settings.Size);
            // From Size, two steps reach Neighborhood.
            menu.Next();
            menu.Next();
            menu.Decrease();
            Assert.Equal(1, menu.Settings.Neighborhood);

            // An enum of one member wraps to itself.
            menu.Next();
            menu.Increase();
            Assert.Equal(Development.Boundary.Cyclic, menu.Settings.Boundary);
        }
    }
}
