/*
 * A user control for the ranking page that loads its markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace LiftSkirts
{
    public partial class RankingPage : UserControl
    {
        public RankingPage()
        {
            InitializeComponent();
        }
    }
}
