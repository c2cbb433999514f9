/*
 * Form that sends the current score with a player name through PostScore. Submitting disables the
 * button until an error re-enables it. A successful post or the close button navigates the parent
 * PageSwitcher to a fresh Title, and cancel stops the post and collapses the form.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using LiftSkirts.Common;

namespace LiftSkirts {
  public partial class FormPostingHighScore : UserControl {
    private string score;
    private PostScore ranking = new PostScore();
    /// <summary>
    /// Write-only: it keeps the text for posting and shows it at once.
    /// </summary>
    public string Score {
      set {
        score = value;
        TextBlockScore.Text = value;
      }
    }
    public FormPostingHighScore() {
      InitializeComponent();

      ranking.RankingError += new PostScore.RankingErrorHandler(error);
      ranking.RankingReceive += new PostScore.RankingReceiveHandler(success);
      Result.Visibility = Visibility.Collapsed;
    }
    private void BtnSubmit_Click(object sender, RoutedEventArgs e) {
      // Only an empty name is refused; whitespace passes.
      if(TextName.Text == "") {
        MessageBox.Show("Input your name.");
        return;
      }
      ranking.Post(TextName.Text, this.score);
      BtnSubmit.IsEnabled = false;
    }
    private void BtnCancel_Click(object sender, RoutedEventArgs e) {
      ranking.Cancel();
      PostingCanvas.Visibility = Visibility.Collapsed;
      Result.Visibility = Visibility.Collapsed;
      this.Visibility = Visibility.Collapsed;
    }
    private void error(object sender, PostScoreErrorEventArgs e) {
      MessageBox.Show(e.Error);
      BtnSubmit.IsEnabled = true;
    }
    private void success(object sender, PostScoreSuccessEventArgs e) {
      // Assumes the parent is a PageSwitcher; otherwise page is null and Navigate throws.
      PageSwitcher page = (this.Parent as PageSwitcher);
      Title title = new Title();
      page.Navigate(title);
    }
    private void ButtonClose_Click(object sender, RoutedEventArgs e) {
      PageSwitcher page = (this.Parent as PageSwitcher);
      Title title = new Title();
      page.Navigate(title);
    }
  }
}
