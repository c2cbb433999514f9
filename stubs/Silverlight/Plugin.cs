// Stand-in for the Silverlight plug-in's part, shared by stubs/SilverlightHost and the tests: starts
// an Application, runs its frames and delivers the mouse and keyboard to the page shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Silverlight.Hosting
{
    public class Plugin
    {
        private Plugin(Application app) { App = app; }

        public Application App { get; }

        /// <summary>The page shown: the content of a root that switches pages, else the root.</summary>
        public FrameworkElement Page
        {
            get { return (App.RootVisual as UserControl)?.Content as FrameworkElement ?? App.RootVisual as FrameworkElement; }
        }

        /// <summary>Creates the app, raises Startup and makes its RootVisual live.</summary>
        public static Plugin Start(Func<Application> create, Uri site)
        {
            CompositionTarget.Reset();
            Deployment.Current.Dispatcher.Take();
            Application app = create();
            app.Host.Source = site;
            Application.Run(app.RaiseStartup);
            return new Plugin(app);
        }

        /// <summary>
        /// One frame: Rendering, then the work queued before it, then Loaded for what has become live.
        /// </summary>
        public void Frame()
        {
            List<Action> queued = Deployment.Current.Dispatcher.Take();
            Application.Run(CompositionTarget.RaiseRendering);
            foreach (Action work in queued)
                Application.Run(work);
            foreach (FrameworkElement element in NotLoaded(App.RootVisual).ToList())
                Application.Run(element.RaiseLoaded);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        public void MouseLeftButton(bool down)
        {
            foreach (UIElement element in Route())
                Application.Run(() => element.RaiseMouseLeftButton(down));
        }

        public void Key(Key key, bool down)
        {
            foreach (UIElement element in Route())
                Application.Run(() => element.RaiseKey(key, down));
        }

        /// <summary>Clicks the named button of the page shown; false when it is not shown or not enabled.</summary>
        public bool Click(string name)
        {
            if (!(Page?.FindName(name) is ButtonBase button) || !button.IsEnabled || !IsShown(button))
                return false;
            Application.Run(button.RaiseClick);
            return true;
        }

        public bool Type(string name, string text)
        {
            if (!(Page?.FindName(name) is TextBox box) || !IsShown(box))
                return false;
            box.Text = text;
            return true;
        }

        /// <summary>The page's class and its shown named texts, buttons and panels.</summary>
        public string Describe()
        {
            FrameworkElement page = Page;
            var text = new StringBuilder(page?.GetType().FullName ?? "(nothing shown)");
            foreach (KeyValuePair<string, object> named in page?.names ?? new Dictionary<string, object>())
            {
                if (!(named.Value is FrameworkElement element) || !IsShown(element))
                    continue;
                if (element is TextBlock block)
                    text.Append("\n  " + named.Key + ": \"" + block.Text + "\"");
                else if (element is TextBox box)
                    text.Append("\n  " + named.Key + ": [" + box.Text + "]");
                else if (element is ButtonBase button)
                    text.Append("\n  " + named.Key + ": button" + (button.IsEnabled ? "" : " (disabled)"));
                else if (element is Panel panel)
                    text.Append("\n  " + named.Key + ": " + panel.Children.Count + " children");
            }
            return text.ToString();
        }

        /// <summary>The page shown and its parents, the way mouse and key events bubble.</summary>
        private IEnumerable<UIElement> Route()
        {
            for (UIElement element = Page; element != null; element = (element as FrameworkElement)?.Parent as UIElement)
                yield return element;
        }

        private static bool IsShown(FrameworkElement element)
        {
            for (DependencyObject e = element; e != null; e = (e as FrameworkElement)?.Parent)
                if (e is UIElement u && u.Visibility != Visibility.Visible)
                    return false;
            return true;
        }

        private static IEnumerable<FrameworkElement> NotLoaded(UIElement element)
        {
            if (element == null)
                yield break;
            if (element is FrameworkElement framework && !framework.isLoaded)
                yield return framework;
            foreach (UIElement child in element.LogicalChildren)
                foreach (FrameworkElement pending in NotLoaded(child))
                    yield return pending;
        }
    }
}
