/*
 * This test checks that the XAML of Title loads when the page is built directly inside a
 * PageSwitcher, without starting the app.
 */
using System.Windows.Controls;
using Xunit;

namespace LiftSkirts.Tests
{
    // The XAML build step and Application.LoadComponent, as the game's pages use them.
    public class XamlTests
    {
        [Fact]
        public void TitleInAPageSwitcherShowsTheBestScoreAndItsStartButton()
        {
            // Title shows the static best score, so it is set before the page is built.
            HighScore._highestScore = "1,234";
            var switcher = new PageSwitcher();
            var title = new Title();
            switcher.Navigate(title);

            Assert.Same(switcher, title.Parent);
            Assert.Equal("1,234", ((TextBlock)title.FindName("TextBlockHighScore")).Text);
            Assert.IsType<Button>(title.FindName("StartButton"));
        }
    }
}
