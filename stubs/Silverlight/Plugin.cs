// Stands in for the Silverlight browser plug-in's part: it starts App with the page's initParams,
// runs the UI thread's Dispatcher and draws RootVisual as text. No browser or plug-in runs here.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Controls;

namespace System.Windows
{
    public static class Plugin
    {
        private const int Cell = 5;

        // args[0] is the initParams string, such as "Hours=23,Minutes=59,Seconds=58".
        public static void Main(string[] args)
        {
            bool stopped = false;
            Action<PosixSignalContext> stop = context =>
            {
                context.Cancel = true;
                stopped = true;
            };
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, stop))
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, stop))
            {
                Application app = Start(args.Length > 0 ? args[0] : "");
                Run(app, () => stopped);
                app.OnExit();
            }
            Environment.Exit(0);
        }

        public static Application Start(string initParams)
        {
            var parameters = new Dictionary<string, string>();
            foreach (string pair in initParams.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] keyValue = pair.Split('=', 2);
                parameters[keyValue[0].Trim()] = keyValue.Length > 1 ? keyValue[1].Trim() : "";
            }
            Application app = new SilverLightDigitalClock.App();
            Guard(app, () => app.OnStartup(new StartupEventArgs(parameters)));
            return app;
        }

        // Runs the Dispatcher's work until "until" is true, printing the screen whenever it changed.
        public static void Run(Application app, Func<bool> until)
        {
            string shown = "";
            while (!until())
            {
                if (!Deployment.Current.Dispatcher.Work.TryTake(out Action work, 100))
                {
                    continue;
                }
                Guard(app, work);
                string screen = Draw(app.RootVisual);
                if (screen != shown)
                {
                    Console.WriteLine(screen);
                    shown = screen;
                }
            }
        }

        private static void Guard(Application app, Action work)
        {
            try
            {
                work();
            }
            catch (Exception exception)
            {
                var e = new ApplicationUnhandledExceptionEventArgs(exception);
                app.OnUnhandledException(e);
                if (!e.Handled)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Silverlight renders pixels; this stub prints one character per Cell-sized square, '#'
        /// where its top-left corner lies in a shown panel with a Background, Width and Height, so
        /// a 10 by 5 panel at 0,0 prints "##" on one row.
        /// </summary>
        private static string Draw(UIElement root)
        {
            var boxes = new List<(double X, double Y, Panel Panel, bool Shown)>();
            if (root != null)
            {
                Place(root, 0, 0, true, boxes);
            }
            int columns = (int)Math.Ceiling(boxes.Select(b => (b.X + b.Panel.Width) / Cell).DefaultIfEmpty().Max());
            int rows = (int)Math.Ceiling(boxes.Select(b => (b.Y + b.Panel.Height) / Cell).DefaultIfEmpty().Max());
            var screen = new StringBuilder();
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    double x = column * Cell, y = row * Cell;
                    bool covered = boxes.Any(b => b.Shown && b.X <= x && x < b.X + b.Panel.Width && b.Y <= y && y < b.Y + b.Panel.Height);
                    screen.Append(covered ? '#' : ' ');
                }
                screen.AppendLine();
            }
            return screen.ToString();
        }

        // Left/Top alignment: a Margin offsets an element from where its parent places it.
        private static void Place(UIElement element, double x, double y, bool shown, List<(double, double, Panel, bool)> boxes)
        {
            Thickness margin = ((FrameworkElement)element).Margin;
            x += margin.Left;
            y += margin.Top;
            shown = shown && element.Opacity > 0;
            if (element is Panel panel)
            {
                if (panel.Background != null && !double.IsNaN(panel.Width) && !double.IsNaN(panel.Height))
                {
                    boxes.Add((x, y, panel, shown));
                }
                double childX = x;
                foreach (FrameworkElement child in panel.Children)
                {
                    Place(child, childX, y, shown, boxes);
                    // Silverlight measures children and stacks vertical StackPanels too; here only
                    // a horizontal StackPanel moves each child right, by its margins and Width,
                    // and other panels put every child at the panel's corner plus the child's own
                    // margin.
                    if (panel is StackPanel stack && stack.Orientation == Orientation.Horizontal)
                    {
                        childX += child.Margin.Left + child.Width + child.Margin.Right;
                    }
                }
            }
            else if (element is UserControl control && control.Content != null)
            {
                Place(control.Content, x, y, shown, boxes);
            }
        }
    }
}
