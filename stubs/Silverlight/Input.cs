// Stand-in for the Silverlight runtime (System.Windows.Input): the keys and the key and mouse
// event arguments that Silverlight.Hosting.Plugin delivers.
namespace System.Windows.Input
{
    public enum Key { None = 0, Left = 14, Up = 15, Right = 16 }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public class MouseEventArgs : RoutedEventArgs { }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public class MouseButtonEventArgs : MouseEventArgs { }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}
