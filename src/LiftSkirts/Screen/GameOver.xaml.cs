/*
 * Game-over screen that shows the score passed in by its caller. A click on the screen or on its
 * button replaces it with a new title page through the hosting page switcher.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using LiftSkirts.Screen;
using System.Globalization;

namespace LiftSkirts.Screen
{
    public partial class GameOver : UserControl
    {
        public GameOver()
        {
            InitializeComponent();
        }

        ulong score = 0;
        public ulong Score
        {
            set
            {
                score = value;
                // Formats with group separators and no decimals under the invariant culture, for
                // example 1234567 becomes "1,234,567".
                ScoreText.Text = score.ToString("N0", CultureInfo.InvariantCulture);
            }
        }

        public bool IsAllClear;

        public bool IsNewHighScore;

        public DieReason dieReason;

        /// <summary>
        /// A left click anywhere on the control also goes back to the title.
        /// </summary>
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            GoToTitle();
        }

        private void BtnToTitle_Click(object sender, RoutedEventArgs e)
        {
            GoToTitle();
        }


        private void GoToTitle()
        {
            // The control must be the direct content of a PageSwitcher for this navigation to
            // work.
            PageSwitcher pageSwitcher = Parent as PageSwitcher;
            Title title = new Title();
            pageSwitcher.Navigate(title);
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            GameOver01Image.Visibility = Visibility.Visible;
        }
    }
}
