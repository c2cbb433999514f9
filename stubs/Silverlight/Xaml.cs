// Stand-in for the Silverlight runtime's XAML parser, behind Application.LoadComponent: builds the
// elements of an embedded .xaml, sets their properties from text, hooks the component's handlers
// and names the elements in the component's name scope.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        private const string Component = ";component/";
        private static readonly XName XName = XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml");
        private static readonly string[] DefaultNamespaces =
        {
            "System.Windows", "System.Windows.Controls", "System.Windows.Controls.Primitives", "System.Windows.Shapes",
            "System.Windows.Media", "System.Windows.Media.Animation",
        };

        /// <summary>Loads "/Assembly;component/path.xaml" into component.</summary>
        public static void Load(object component, Uri uri)
        {
            string location = uri.OriginalString.TrimStart('/');
            int split = location.IndexOf(Component, StringComparison.Ordinal);
            Assembly assembly = Assembly.Load(location.Substring(0, split));
            string path = location.Substring(split + Component.Length);
            using (Stream stream = assembly.GetManifestResourceStream(path)
                ?? throw new FileNotFoundException("No XAML resource " + path, path))
            {
                Apply(component, XElement.Load(stream), component);
            }
        }

        /// <summary>Sets the element's attributes on target and builds its child elements.</summary>
        private static void Apply(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == XName)
                {
                    if (target is FrameworkElement named)
                        named.Name = attribute.Value;
                    if (component is FrameworkElement scope)
                        scope.names[attribute.Value] = target;
                    continue;
                }
                if (attribute.Name.Namespace != XNamespace.None)
                    continue;
                string member = attribute.Name.LocalName;
                EventInfo e = target.GetType().GetEvent(member);
                if (e != null)
                {
                    MethodInfo handler = component.GetType().GetMethod(attribute.Value,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, handler));
                    continue;
                }
                // An attached property written as an attribute, such as Canvas.Left, is not found
                // as a property of the target and throws here, whereas Silverlight's parser sets
                // it on the element.
                PropertyInfo property = target.GetType().GetProperty(member)
                    ?? throw new InvalidOperationException(target.GetType() + " has no property " + member);
                property.SetValue(target, FromText(property.PropertyType, attribute.Value));
            }
            foreach (XElement childElement in element.Elements())
            {
                // A property element such as UserControl.Resources: its children are only named.
                if (childElement.Name.LocalName.Contains('.'))
                {
                    foreach (XElement resource in childElement.Elements())
                        Create(resource, component);
                    continue;
                }
                object child = Create(childElement, component);
                if (target is Panel panel)
                    panel.Children.Add((UIElement)child);
                else if (target is UserControl userControl)
                    userControl.Content = (UIElement)child;
                else if (target is ContentControl contentControl)
                    contentControl.Content = child;
            }
        }

        private static object Create(XElement element, object component)
        {
            object created = Activator.CreateInstance(TypeOf(element.Name));
            Apply(created, element, component);
            return created;
        }

        private static Type TypeOf(XName name)
        {
            string ns = name.NamespaceName;
            if (ns.StartsWith("clr-namespace:", StringComparison.Ordinal))
            {
                string typeName = ns.Substring("clr-namespace:".Length).Split(';')[0] + "." + name.LocalName;
                return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null);
            }
            return DefaultNamespaces.Select(n => typeof(Xaml).Assembly.GetType(n + "." + name.LocalName))
                .FirstOrDefault(t => t != null) ?? throw new InvalidOperationException("Unknown XAML element " + name);
        }

        private static object FromText(Type type, string text)
        {
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(string) || type == typeof(object))
                return text;
            // Only enums, strings and IConvertible types such as double or bool convert here, so a
            // Brush given as text throws InvalidCastException, whereas Silverlight's parser
            // converts such text with its type converters.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
