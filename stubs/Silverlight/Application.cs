// Stands in for the Silverlight runtime's Application and its XAML reader, which builds an
// embedded .xaml into the component that InitializeComponent hands to LoadComponent.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        internal void OnStartup(StartupEventArgs e)
        {
            this.Startup?.Invoke(this, e);
        }

        internal void OnExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            this.UnhandledException?.Invoke(this, e);
        }

        // resourceLocator is "/<assembly>;component/<file>.xaml".
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using (Stream xaml = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                var names = new Dictionary<string, object>();
                Build(component, XElement.Load(xaml), names);
                if (component is FrameworkElement element)
                {
                    element.names = names;
                }
            }
        }

        private static void Build(object target, XElement element, Dictionary<string, object> names)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == Xaml + "Name")
                {
                    names[attribute.Value] = target;
                }
                else if (attribute.Name.Namespace == XNamespace.None)
                {
                    // Silverlight's parser accepts attached properties such as Grid.Row; here
                    // GetProperty finds none, and the next line throws a NullReferenceException.
                    PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                    property.SetValue(target, Convert(attribute.Value, property.PropertyType));
                }
            }
            // A property element such as <Application.Resources> holds nothing that is used.
            foreach (XElement child in element.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                string space = child.Name.NamespaceName;
                string type = (space.StartsWith("clr-namespace:") ? space.Substring("clr-namespace:".Length) : "System.Windows.Controls") + "." + child.Name.LocalName;
                var created = (UIElement)Activator.CreateInstance(typeof(Application).Assembly.GetType(type, true));
                Build(created, child, names);
                if (target is Panel panel)
                {
                    panel.Children.Add(created);
                }
                else
                {
                    ((UserControl)target).Content = created;
                }
            }
        }

        /// <summary>
        /// Types other than double, Thickness, enum and string stay strings and make SetValue
        /// throw, where Silverlight's parser converts them.
        /// </summary>
        private static object Convert(string text, Type type)
        {
            if (type == typeof(double))
            {
                return double.Parse(text, CultureInfo.InvariantCulture);
            }
            if (type == typeof(Thickness))
            {
                double[] sides = text.Split(',').Select(side => double.Parse(side, CultureInfo.InvariantCulture)).ToArray();
                return sides.Length == 1 ? new Thickness(sides[0], sides[0], sides[0], sides[0]) : new Thickness(sides[0], sides[1], sides[2], sides[3]);
            }
            return type.IsEnum ? Enum.Parse(type, text) : text;
        }
    }
}
