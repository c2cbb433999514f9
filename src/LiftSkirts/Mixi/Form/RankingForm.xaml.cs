/*
 * A user control type for the ranking form in the Mixi namespace; its constructor does no setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using LiftSkirts.Data;

namespace LiftSkirts.Mixi.Form
{
    public partial class RankingForm : UserControl
    {
        public RankingForm()
        {
        }
    }
}
