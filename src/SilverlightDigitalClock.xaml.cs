/*
 * Shows a running 24-hour clock on six Digit controls, two each for hours, minutes and seconds.
 * The starting time comes from optional Hours, Minutes and Seconds initialization parameters. A
 * background thread counts seconds in local copies of those values and rolls them over at 60
 * seconds, 60 minutes and 24 hours. Once a second it posts the current values to the UI
 * dispatcher, where each value is split into tens and ones for its pair of digits.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Threading;

namespace SilverLightDigitalClock
{
    public partial class SilverlightDigitalClock : UserControl
    {
        #region Declarations
        DispatcherTimer time;
        private int hours;
        /// <summary>
        /// This is the starting hour, which StartTime copies once. The running clock only advances
        /// its own copy and never writes back to this property.
        /// </summary>
        public int Hours
        {
            get { return hours; }
            set { hours = value; }
        }
        private int minutes;
        public int Minutes
        {
            get { return minutes; }
            set { minutes = value; }
        }
        private int seconds;
        public int Seconds
        {
            get { return seconds; }
            set { seconds = value; }
        }
        #endregion

        Thread updateThread = null;

        protected delegate void RefreshDelegate();

        public SilverlightDigitalClock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A missing key leaves that component at zero. A present value is parsed with
        /// Convert.ToInt32, so text that is not a number throws here.
        /// </summary>
        public SilverlightDigitalClock(IDictionary<string, string> paramaters)
        {
            InitializeComponent();

            if (paramaters.ContainsKey("Hours"))
            {
                Hours = Convert.ToInt32(paramaters["Hours"]);
            }

            if (paramaters.ContainsKey("Minutes"))
            {
                Minutes = Convert.ToInt32(paramaters["Minutes"]);
            }

            if (paramaters.ContainsKey("Seconds"))
            {
                Seconds = Convert.ToInt32(paramaters["Seconds"]);
            }
            StartTime();
        }

        private void StartTime()
        {
            // These locals are captured by the thread delegate and become the clock's running
            // state. Later changes to the properties do not affect it.
            int hrs = 0, min = 0, sec = 0;
            hrs = Hours;
            min = Minutes;
            sec = Seconds;

            updateThread = new Thread(delegate()
            {
                {
                    try
                    {
                        while (true)
                        {
                            // Seconds are checked at the top of each pass, before the display
                            // update. Starting from 23:59:59, the next pass sees 60 seconds:
                            // seconds become 0, minutes become 60, then minutes become 0 and hours
                            // wrap from 23 to 0, so 00:00:00 is shown.
                            if (sec > 59)
                            {
                                sec = 0;
                                min++;
                            }
                            if (min > 59)
                            {
                                min = 0;
                                if (hrs == 23)
                                    hrs = 0;
                                else
                                    hrs++;
                            }

                            // The Digit controls belong to the UI thread, so the update is
                            // marshaled through the Dispatcher instead of being made directly from
                            // this thread.
                            Dispatcher.BeginInvoke((RefreshDelegate)delegate()
                            {
                                SetSecond(sec);
                                SetMinute(min);
                                SetHour(hrs);
                            });

                            // Waits about one second per tick and counts it after the wait. The
                            // first display therefore shows the starting time at once.
                            Thread.Sleep(1000);
                            sec++;
                        }

                    }
                    catch (Exception) { }
                }
            });

            updateThread.Name = "Clock Thread";
            updateThread.Start();
        }

        void time_Tick(object sender, EventArgs e)
        {
            SetSecond(time.Interval.Seconds);
            SetMinute(time.Interval.Minutes);
            SetHour(time.Interval.Hours);
        }

        /// <summary>
        /// Splits the value through its decimal string. For example, 47 becomes "47", which shows 4
        /// then 7, and 5 takes the else branch to show 0 then 5.
        /// </summary>
        private void SetSecond(int value)
        {
            string val = value.ToString();
            if (Convert.ToInt16(val) > 9)
            {
                int cValue = Convert.ToInt16(val.Substring(0, 1));
                Second1.SetNumberToDisplay(cValue);

                cValue = Convert.ToInt16(val.Substring(1, 1));
                Second2.SetNumberToDisplay(cValue);
            }
            else
            {
                Second1.SetNumberToDisplay(0);
                Second2.SetNumberToDisplay(Convert.ToInt16(val));
            }
        }

        /// <summary>
        /// Uses the same two-digit split as SetSecond, applied to the minute digits.
        /// </summary>
        private void SetMinute(int value)
        {
            string val = value.ToString();
            if (Convert.ToInt16(val) > 9)
            {
                int cValue = Convert.ToInt16(val.Substring(0, 1));
                Minute1.SetNumberToDisplay(cValue);

                cValue = Convert.ToInt16(val.Substring(1, 1));
                Minute2.SetNumberToDisplay(cValue);
            }
            else
            {
                Minute1.SetNumberToDisplay(0);
                Minute2.SetNumberToDisplay(Convert.ToInt16(val));
            }
        }

        /// <summary>
        /// Hours use the same split. Because the thread wraps at 23, the tens digit shows only 0, 1
        /// or 2.
        /// </summary>
        private void SetHour(int value)
        {
            string val = value.ToString();
            if (Convert.ToInt16(val) > 9)
            {
                int cValue = Convert.ToInt16(val.Substring(0, 1));
                Hour1.SetNumberToDisplay(cValue);

                cValue = Convert.ToInt16(val.Substring(1, 1));
                Hour2.SetNumberToDisplay(cValue);
            }
            else
            {
                Hour1.SetNumberToDisplay(0);
                Hour2.SetNumberToDisplay(Convert.ToInt16(val));
            }
        }


    }
}
