/*
 * Draws one decimal digit as a seven-segment figure. Each of the seven named segments is shown or
 * hidden by setting its opacity to 1 or 0. A public entry point picks one fixed pattern per digit,
 * and any value outside 0 to 9 blanks the whole figure. Every pattern method sets all seven
 * segments, so the previous digit never leaves a segment lit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverLightDigitalClock
{
    public partial class Digit : UserControl
    {
        public Digit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Accepts 0 through 9; any other value, such as a negative number or 10, falls to the
        /// default case and shows nothing.
        /// </summary>
        public void SetNumberToDisplay(int number)
        {
            switch(number)
            {
                case 0:
                    D0();
                    break;
                case 1:
                    D1();
                    break;
                case 2:
                    D2();
                    break;
                case 3:
                    D3();
                    break;
                case 4:
                    D4();
                    break;
                case 5:
                    D5();
                    break;
                case 6:
                    D6();
                    break;
                case 7:
                    D7();
                    break;
                case 8:
                    D8();
                    break;
                case 9:
                    D9();
                    break;
                default:
                    NoD();
                    break;
            }
        }

        /// <summary>
        /// Hides all seven segments. This is the blank state used for values that are not a single
        /// digit.
        /// </summary>
        private void NoD()
        {
            Top.Opacity = 0;
            Right_Bottom.Opacity = 0;
            Right_Top.Opacity = 0;
            Bottom.Opacity = 0;
            Middle.Opacity = 0;
            Left_Bottom.Opacity = 0;
            Left_Top.Opacity = 0;
        }

        /// <summary>
        /// Zero lights the outer ring and leaves only the middle bar dark.
        /// </summary>
        private void D0()
        {
            Top.Opacity = 1;
            Right_Bottom.Opacity = 1;
            Right_Top.Opacity = 1;
            Bottom.Opacity = 1;
            Middle.Opacity = 0;
            Left_Bottom.Opacity = 1;
            Left_Top.Opacity = 1;
        }

        /// <summary>
        /// One lights only the two right-hand segments.
        /// </summary>
        private void D1()
        {
            Top.Opacity = 0;
            Right_Bottom.Opacity = 1;
            Right_Top.Opacity = 1;
            Bottom.Opacity = 0;
            Middle.Opacity = 0;
            Left_Bottom.Opacity = 0;
            Left_Top.Opacity = 0;
        }

        /// <summary>
        /// Two runs top, upper right, middle, lower left and bottom, so the upper-left and
        /// lower-right segments stay dark.
        /// </summary>
        private void D2()
        {
            Top.Opacity = 1;
            Right_Bottom.Opacity = 0;
            Right_Top.Opacity = 1;
            Bottom.Opacity = 1;
            Middle.Opacity = 1;
            Left_Bottom.Opacity = 1;
            Left_Top.Opacity = 0;
        }

        /// <summary>
        /// Three lights every horizontal bar plus the right side. Both left segments stay dark.
        /// </summary>
        private void D3()
        {
            Top.Opacity = 1;
            Right_Bottom.Opacity = 1;
            Right_Top.Opacity = 1;
            Bottom.Opacity = 1;
            Middle.Opacity = 1;
            Left_Bottom.Opacity = 0;
            Left_Top.Opacity = 0;
        }

        /// <summary>
        /// Four lights upper left, middle and both right segments. Top, bottom and lower left stay
        /// dark.
        /// </summary>
        private void D4()
        {
            Top.Opacity = 0;
            Right_Bottom.Opacity = 1;
            Right_Top.Opacity = 1;
            Bottom.Opacity = 0;
            Middle.Opacity = 1;
            Left_Bottom.Opacity = 0;
            Left_Top.Opacity = 1;
        }

        /// <summary>
        /// Five mirrors two: upper left and lower right are lit, while upper right and lower left
        /// are dark.
        /// </summary>
        private void D5()
        {
            Top.Opacity = 1;
            Right_Bottom.Opacity = 1;
            Right_Top.Opacity = 0;
            Bottom.Opacity = 1;
            Middle.Opacity = 1;
            Left_Bottom.Opacity = 0;
            Left_Top.Opacity = 1;
        }

        /// <summary>
        /// Six is five with the lower-left segment also lit.
        /// </summary>
        private void D6()
        {
            Top.Opacity = 1;
            Right_Bottom.Opacity = 1;
            Right_Top.Opacity = 0;
            Bottom.Opacity = 1;
            Middle.Opacity = 1;
            Left_Bottom.Opacity = 1;
            Left_Top.Opacity = 1;
        }

        /// <summary>
        /// Seven is the top bar over the right side.
        /// </summary>
        private void D7()
        {
            Top.Opacity = 1;
            Right_Bottom.Opacity = 1;
            Right_Top.Opacity = 1;
            Bottom.Opacity = 0;
            Middle.Opacity = 0;
            Left_Bottom.Opacity = 0;
            Left_Top.Opacity = 0;
        }

        /// <summary>
        /// Eight lights all seven segments.
        /// </summary>
        private void D8()
        {
            Top.Opacity = 1;
            Right_Bottom.Opacity = 1;
            Right_Top.Opacity = 1;
            Bottom.Opacity = 1;
            Middle.Opacity = 1;
            Left_Bottom.Opacity = 1;
            Left_Top.Opacity = 1;
        }

        /// <summary>
        /// Nine is eight without the lower-left segment.
        /// </summary>
        private void D9()
        {
            Top.Opacity = 1;
            Right_Bottom.Opacity = 1;
            Right_Top.Opacity = 1;
            Bottom.Opacity = 1;
            Middle.Opacity = 1;
            Left_Bottom.Opacity = 0;
            Left_Top.Opacity = 1;
        }
    }
}
