/*
 * Title screen that shows the stored high score, hides the ranking buttons and starts a game.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace LiftSkirts
{
	public partial class Title : UserControl
	{
      public Title()
      {
          InitializeComponent();

          // Shows whatever HighScore._highestScore holds when the screen is built, so it must be
          // set beforehand.
          TextBlockHighScore.Text = HighScore._highestScore;

          ButtonRankingFriend.Visibility = Visibility.Collapsed;
          ButtonRankingWorld.Visibility = Visibility.Collapsed;
      }

      private void StartButton_Click(object sender, RoutedEventArgs e)
      {
          BeToGame();
      }

      private void BeToGame()
      {
          // Assumes the parent is a PageSwitcher, which is also handed to GameScreen.
          PageSwitcher page = (this.Parent as PageSwitcher);
          GameScreen game = new GameScreen(page);
          page.Navigate(game);
      }

      private void ButtonRankingFriend_Click(object sender, RoutedEventArgs e)
      {
          PageSwitcher page = (this.Parent as PageSwitcher);
          RankingPage ranking = new RankingPage();
          page.Navigate(ranking);
      }

      private void ButtonRankingWorld_Click(object sender, RoutedEventArgs e)
      {

      }
	}
}
