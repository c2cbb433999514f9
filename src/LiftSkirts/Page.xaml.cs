/*
 * User control whose constructor only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace LiftSkirts
{
	public partial class Page : UserControl
	{
		public Page()
		{
			InitializeComponent();
		}
	}
}
