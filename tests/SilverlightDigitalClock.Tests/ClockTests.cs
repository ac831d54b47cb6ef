using System.Linq;
using System.Windows;
using SilverLightDigitalClock;
using Xunit;

namespace SilverlightDigitalClock.Tests
{
    public class ClockTests
    {
        private static readonly string[] Segments = { "Top", "Right_Top", "Right_Bottom", "Bottom", "Left_Bottom", "Left_Top", "Middle" };

        // The segments lit for 0 to 9, in the order of Segments.
        private static readonly string[] Lit = { "1111110", "0110000", "1101101", "1111001", "0110011", "1011011", "1011111", "1110000", "1111111", "1111011" };

        private static string Shown(FrameworkElement digit)
        {
            return string.Concat(Segments.Select(name => ((UIElement)digit.FindName(name)).Opacity == 1 ? '1' : '0'));
        }

        [Fact]
        public void DigitLightsTheSegmentsOfEachNumberAndBlanksOthers()
        {
            var digit = new Digit();
            for (int number = 0; number <= 10; number++)
            {
                digit.SetNumberToDisplay(number);
                Assert.Equal(number < 10 ? Lit[number] : "0000000", Shown(digit));
            }
        }
    }
}
