// Stand-in for the Silverlight runtime (System.Windows.Media, .Animation): brushes and transforms
// hold their values, Rendering is raised once a frame by Silverlight.Hosting.Plugin, and a
// Storyboard does nothing visible.
using System;
using System.Collections.Generic;

namespace System.Windows.Media
{
    public static class CompositionTarget
    {
        public static event EventHandler Rendering;

        internal static void RaiseRendering()
        {
            Rendering?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>A new start of the plug-in begins with no handler.</summary>
        internal static void Reset()
        {
            Rendering = null;
        }
    }

    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public class Brush : DependencyObject { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }

        public Color Color { get; set; }
    }

    public class Transform : DependencyObject { }

    public class TranslateTransform : Transform
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class RotateTransform : Transform
    {
        public double Angle { get; set; }
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double CenterX { get; set; }
    }

    public class TransformGroup : Transform
    {
        public List<Transform> Children { get; } = new List<Transform>();
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard : DependencyObject
    {
        public void Begin() { }
    }
}
