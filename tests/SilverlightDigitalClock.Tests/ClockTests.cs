using System;
using System.IO;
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
            // A segment counts as lit only at Opacity exactly 1; any other value reads as dark.
            return string.Concat(Segments.Select(name => ((UIElement)digit.FindName(name)).Opacity == 1 ? '1' : '0'));
        }

        private static string Read(Application app)
        {
            var clock = (FrameworkElement)app.RootVisual;
            // A pattern not in Lit gives IndexOf -1, so the string holds "-1" and never matches
            // what a test waits for.
            return string.Concat(new[] { "Hour1", "Hour2", "Minute1", "Minute2", "Second1", "Second2" }
                .Select(name => Array.IndexOf(Lit, Shown((FrameworkElement)clock.FindName(name)))));
        }

        private static void RunUntil(Application app, Func<bool> done)
        {
            DateTime deadline = DateTime.Now.AddSeconds(5);
            // The deadline ends a wait that never succeeds, and the Assert after it then reports
            // the last reading.
            Plugin.Run(app, () => done() || DateTime.Now > deadline);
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

        [Fact]
        public void ClockCountsFromTheInitParamsAndRollsOver()
        {
            Application app = Plugin.Start("Hours=23,Minutes=59,Seconds=58");
            RunUntil(app, () => Read(app) == "235958");
            Assert.Equal("235958", Read(app));
            // Going on from 235958 to 000000 expects hours, minutes and seconds all to roll over.
            RunUntil(app, () => Read(app) == "000000");
            Assert.Equal("000000", Read(app));

            app = Plugin.Start("Minutes=5");
            RunUntil(app, () => Read(app) == "000500");
            Assert.Equal("000500", Read(app));
        }

        [Fact]
        public void UnhandledErrorIsThrownInTheHostingPageAndTheRunGoesOn()
        {
            var page = new StringWriter();
            Console.SetError(page);
            // Start returning shows the app marked the error Handled, since Guard rethrows
            // otherwise.
            Application app = Plugin.Start("Hours=abc");
            RunUntil(app, () => page.ToString().Length > 0);
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application The input string 'abc' was not in a correct format.", page.ToString());
            Assert.Null(app.RootVisual);
        }
    }
}
