/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace LiftSkirts.Facebook.Control
{
    public partial class RankingItem : UserControl
    {
        public RankingItem()
        {
            InitializeComponent();
        }
    }
}
