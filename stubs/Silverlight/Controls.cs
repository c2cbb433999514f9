// Stand-in for the Silverlight runtime (System.Windows.Controls, .Primitives, System.Windows.Shapes):
// the controls hold their values and children; nothing is laid out, drawn or heard.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class UIElementCollection : Collection<UIElement>
    {
        private readonly Panel owner;

        internal UIElementCollection(Panel owner) { this.owner = owner; }

        protected override void InsertItem(int index, UIElement item)
        {
            // An element that already has a parent is accepted here and only gets this panel as
            // its new Parent, whereas Silverlight throws InvalidOperationException when an element
            // that is already a child of another element is added.
            base.InsertItem(index, item);
            FrameworkElement.Reparent(owner, null, item);
        }

        protected override void RemoveItem(int index)
        {
            FrameworkElement.Reparent(owner, this[index], null);
            base.RemoveItem(index);
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }

        public UIElementCollection Children { get; }
        public Brush Background { get; set; }

        internal override IEnumerable<UIElement> LogicalChildren { get { return Children; } }
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty();
        public static readonly DependencyProperty TopProperty = new DependencyProperty();
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class ContentControl : Control
    {
        private object content;

        public object Content
        {
            get { return content; }
            set { Reparent(this, content, value); content = value; }
        }

        internal override IEnumerable<UIElement> LogicalChildren { get { return content is UIElement e ? new[] { e } : Enumerable.Empty<UIElement>(); } }
    }

    public class UserControl : Control
    {
        private UIElement content;

        protected internal UIElement Content
        {
            get { return content; }
            set { Reparent(this, content, value); content = value; }
        }

        internal override IEnumerable<UIElement> LogicalChildren { get { return content != null ? new[] { content } : Enumerable.Empty<UIElement>(); } }
    }

    public class ScrollViewer : ContentControl { }

    public class Label : ContentControl { }

    public class Button : ButtonBase { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
    }

    public class Image : FrameworkElement { }

    public class DataGrid : Control { }

    /// <summary>There is no sound device: Play ends the media on the next frame.</summary>
    public class MediaElement : FrameworkElement
    {
        private Stream source;

        public double Volume { get; set; } = 0.5;

        public event RoutedEventHandler MediaEnded;
        public event EventHandler<ExceptionRoutedEventArgs> MediaFailed;

        public void SetSource(Stream stream)
        {
            source = stream ?? throw new ArgumentNullException(nameof(stream));
        }

        public void Play()
        {
            if (source != null)
                Deployment.Current.Dispatcher.BeginInvoke(() => MediaEnded?.Invoke(this, new RoutedEventArgs()));
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Shapes
{
    public class Ellipse : FrameworkElement { }

    public class Path : FrameworkElement { }
}
