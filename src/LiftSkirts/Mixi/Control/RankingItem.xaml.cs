/*
 * User control with no behaviour beyond loading its markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using LiftSkirts.Common;

namespace LiftSkirts.Mixi.Control
{
	public partial class RankingItem : UserControl
	{
		public RankingItem()
		{
			InitializeComponent();
		}
	}
}
