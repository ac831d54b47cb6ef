// Stands in for the Silverlight runtime: the System.Windows types that the application uses,
// with only the members it calls or its XAML sets. No Silverlight runtime is to be had here.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Threading;

namespace System.Windows
{
    public class StartupEventArgs : EventArgs
    {
        public StartupEventArgs(IDictionary<string, string> initParams)
        {
            this.InitParams = initParams;
        }

        public IDictionary<string, string> InitParams { get; private set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            this.ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; private set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static readonly Deployment Current = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class UIElement
    {
        public double Opacity { get; set; } = 1;

        public Dispatcher Dispatcher
        {
            get { return Deployment.Current.Dispatcher; }
        }
    }

    public enum HorizontalAlignment
    {
        Left
    }

    public enum VerticalAlignment
    {
        Top
    }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        public double Left { get; }

        public double Top { get; }

        public double Right { get; }

        public double Bottom { get; }
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> names;

        public double Width { get; set; } = double.NaN;

        public double Height { get; set; } = double.NaN;

        public Thickness Margin { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// Only the component loaded by LoadComponent holds names, so FindName on an element inside
        /// it gives null, while Silverlight searches that element's namescope.
        /// </summary>
        public object FindName(string name)
        {
            object element = null;
            this.names?.TryGetValue(name, out element);
            return element;
        }
    }
}

namespace System.Windows.Controls
{
    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        // The colour's name, as the XAML gives it.
        public string Background { get; set; }
    }

    public class Grid : Panel
    {
    }

    public class Canvas : Panel
    {
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }
}

namespace System.Windows.Threading
{
    // The one UI thread's queue of work; the plug-in's part runs it.
    public class Dispatcher
    {
        internal readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        public void BeginInvoke(Action action)
        {
            this.Work.Add(action);
        }

        public void BeginInvoke(Delegate method, params object[] args)
        {
            this.Work.Add(() => method.Method.Invoke(method.Target, BindingFlags.DoNotWrapExceptions, null, args, null));
        }
    }

    /// <summary>
    /// Unlike Silverlight's, this DispatcherTimer has no Tick, Start or Stop, so setting Interval
    /// schedules nothing.
    /// </summary>
    public class DispatcherTimer
    {
        public TimeSpan Interval { get; set; }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static readonly HtmlWindow Window = new HtmlWindow();
    }

    // The hosting page: its console is standard error.
    public class HtmlWindow
    {
        /// <summary>
        /// Silverlight runs the script in the page and returns its result; here it is only written
        /// out and null is returned.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
