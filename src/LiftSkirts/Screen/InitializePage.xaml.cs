/*
 * First screen: once loaded, it asks its PageSwitcher parent to navigate straight to the title
 * page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using LiftSkirts.Common;

namespace LiftSkirts.Screen
{
    public partial class InitializePage : UserControl {
		private GetHighScore getHighScore = new GetHighScore();
		
        public InitializePage()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(InitializePage_Loaded);
        }

        void InitializePage_Loaded(object sender, RoutedEventArgs e)
        {
            // 初期化待ち→タイトル
            GoToTitle();
  
        }

		private void GoToTitle()
		{
			// Parent must be a PageSwitcher; otherwise the as-cast yields null and the Navigate
			// call below throws.
			PageSwitcher core = Parent as PageSwitcher;
			var page = new Title();

			core.Navigate(page);
		}

	    
    }
}
