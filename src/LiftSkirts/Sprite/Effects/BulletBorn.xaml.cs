/*
 * Effect sprite centred on an effect model's position. The constructor offsets the control by half
 * its width and height, places it on the Canvas and starts Storyboard1.
 */
using System.Windows;
using System.Windows.Controls;
using LiftSkirts.Model.Effect;

namespace LiftSkirts.Sprite.Effects
{
    public partial class BulletBorn : UserControl
    {
        double drawPosY;
        double drawPosX;



        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.Storyboard1.Begin();
        }

        public BulletBorn(Model.Effect.Effect model)
        {
            InitializeComponent();

            // Width and Height are read after InitializeComponent has applied the XAML sizes; e.g.
            // a 32 by 32 control at model position (100, 50) gets Left 84 and Top 34.
            this.drawPosY = -0.5 * this.Height;
            this.drawPosX = -0.5 * this.Width;

            SetValue(Canvas.LeftProperty, model.position.X + this.drawPosX);
            SetValue(Canvas.TopProperty, model.position.Y + this.drawPosY);

            this.Storyboard1.Begin();
        }
    }
}
