/*
 * Hosts one page at a time as its Content. It shows the initialize page when no content is set,
 * and Navigate swaps pages.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using LiftSkirts.Screen;

namespace LiftSkirts
{
    public partial class PageSwitcher : UserControl
    {
        public PageSwitcher()
        {
            InitializeComponent();

            if (Content == null)
                Content = new InitializePage();
        }

        /// <summary>
        /// The previous page is dropped by replacing Content with the new control.
        /// </summary>
        public void Navigate(UserControl next)
        {
            Content = next;
        }
    }
}
