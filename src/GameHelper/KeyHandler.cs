/*
 * Keeps one set of keys that are currently held: the element's key events add and remove keys, and
 * IsKeyPressed reads the set, so callers can poll key state instead of handling the events
 * themselves.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace GameHelper
{
    /// <summary>
    /// Follows an element's KeyDown and KeyUp and answers whether a key is held now.
    /// </summary>
    public class KeyHandler
    {
        /// <summary>
        /// A repeated KeyDown for a key already held leaves the set unchanged, so a single KeyUp is
        /// enough to clear that key.
        /// </summary>
        private HashSet<Key> pressedKeys = new HashSet<Key>();

        public KeyHandler(FrameworkElement element)
        {
            element.KeyDown += new KeyEventHandler(element_KeyDown);
            element.KeyUp += new KeyEventHandler(element_KeyUp);
        }

        public bool IsKeyPressed(Key key)
        {
            return pressedKeys.Contains(key);
        }

        private void element_KeyDown(object sender, KeyEventArgs e)
        {
            pressedKeys.Add(e.Key);
        }

        private void element_KeyUp(object sender, KeyEventArgs e)
        {
            pressedKeys.Remove(e.Key);
        }
    }
}
