// Stand-in for the Silverlight runtime (System.Windows, System.Windows.Threading,
// System.Windows.Interop): properties hold values, elements know their Parent and get Loaded once
// they are live; nothing is drawn. Silverlight.Hosting.Plugin drives it as the plug-in did.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public struct Point
    {
        public double X;
        public double Y;

        public Point(double x, double y) { X = x; Y = y; }
    }

    public class DependencyProperty
    {
        internal DependencyProperty() { }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public void SetValue(DependencyProperty property, object value) { values[property] = value; }

        /// <summary>
        /// An unset property gives null in this stub, whereas Silverlight gives the property's
        /// default value, such as 0 for Canvas.LeftProperty, so unboxing the result of an unset
        /// property throws here.
        /// </summary>
        public object GetValue(DependencyProperty property)
        {
            return values.TryGetValue(property, out object value) ? value : null;
        }
    }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ExceptionRoutedEventArgs : RoutedEventArgs { }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public Media.Transform RenderTransform { get; set; }

        public event MouseEventHandler MouseMove;
        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        /// <summary>The elements held by this one: a panel's children, a control's content.</summary>
        internal virtual IEnumerable<UIElement> LogicalChildren { get { return Enumerable.Empty<UIElement>(); } }

        internal void RaiseMouseLeftButton(bool down)
        {
            (down ? MouseLeftButtonDown : MouseLeftButtonUp)?.Invoke(this, new MouseButtonEventArgs());
        }

        internal void RaiseKey(Key key, bool down)
        {
            (down ? KeyDown : KeyUp)?.Invoke(this, new KeyEventArgs { Key = key });
        }
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>The names that this element's own XAML gave.</summary>
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();
        internal bool isLoaded;

        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public string Name { get; set; }
        public DependencyObject Parent { get; private set; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            return names.TryGetValue(name, out object element) ? element : null;
        }

        internal void RaiseLoaded()
        {
            isLoaded = true;
            Loaded?.Invoke(this, new RoutedEventArgs());
        }

        /// <summary>Takes old out of parent and puts child in.</summary>
        internal static void Reparent(DependencyObject parent, object old, object child)
        {
            if (old is FrameworkElement oldElement && oldElement.Parent == parent)
                oldElement.Parent = null;
            if (child is FrameworkElement newElement)
                newElement.Parent = parent;
        }
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();
        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Load(component, resourceLocator);
        }

        internal void RaiseStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        /// <summary>
        /// Runs a handler; what it throws goes to UnhandledException and, unhandled there, on out
        /// of the plug-in.
        /// </summary>
        internal static void Run(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception error)
            {
                var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = error };
                Current?.UnhandledException?.Invoke(Current, args);
                if (!args.Handled)
                    throw;
            }
        }
    }

    public class Deployment : DependencyObject
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public static class MessageBox
    {
        /// <summary>
        /// Writes the text to the console and returns at once, whereas Silverlight shows a modal
        /// box that waits for the user and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageText)
        {
            Console.WriteLine("MessageBox: " + messageText);
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private List<Action> queue = new List<Action>();

        /// <summary>Queues work for the next frame; any thread may call it.</summary>
        public void BeginInvoke(Action a)
        {
            lock (queue)
                queue.Add(a);
        }

        /// <summary>Takes out what was queued so far.</summary>
        internal List<Action> Take()
        {
            lock (queue)
            {
                List<Action> taken = new List<Action>(queue);
                queue.Clear();
                return taken;
            }
        }
    }
}

namespace System.Windows.Interop
{
    public class Settings
    {
        public int MaxFrameRate { get; set; } = 60;
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();

        /// <summary>The address the app was loaded from.</summary>
        public Uri Source { get; internal set; }
    }
}
