/*
 * A user control for the post-score screen; its constructor does no setup.
 */
using System.Windows;
using System.Windows.Controls;
using LiftSkirts.Data;

namespace LiftSkirts.Screen
{
    public partial class PostScoreScreen : UserControl
    {
        public PostScoreScreen()
        {
        }
    }
}
