/*
 * Draws a SaikyoRobot model as a control on a canvas. It listens for the model's Moved event and
 * on each move repositions itself by transforms alone, centring on the model's position and
 * flipping horizontally by the sign of its X velocity. It also registers itself as the model's
 * usercontrol.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using LiftSkirts.Model.Characters;

namespace LiftSkirts.Sprite.Characters
{
    public partial class SaikyoRobot : UserControl
    {
        private LiftSkirts.Model.Characters.SaikyoRobot _model;
        double drawPosY=-1;
        double drawPosX=-1;
        TransformGroup tg;
        TranslateTransform tt;
        RotateTransform rt;
        ScaleTransform st;

        public SaikyoRobot(LiftSkirts.Model.Characters.SaikyoRobot model)
        {
            InitializeComponent();

            _model = model;
            _model.Moved += new EventHandler(modelMoved);
            _model.usercontrol = this;

            // The canvas offsets stay at zero, so the transform group alone places the sprite. The
            // half-size offsets below put its centre on the model position.
            this.SetValue(Canvas.LeftProperty, 0.0);
            this.SetValue(Canvas.TopProperty, 0.0);
            drawPosY = -0.5*this.Height;
            drawPosX = -0.5 * this.Width;

            tg = new TransformGroup();
            tt = new TranslateTransform();
            rt = new RotateTransform();
            st = new ScaleTransform();
            tg.Children.Add(tt);
            tg.Children.Add(rt);
            tg.Children.Add(st);
            this.RenderTransform = tg;

            SetProperty();
        }

        private void modelMoved(object obj, EventArgs e)
        {
            SetProperty();
        }

        private void SetProperty()
        {
            // An X velocity of zero keeps the previous facing.
            if (_model.velocity.X < 0)
            {
                st.ScaleX = 1;
            }
            else if (_model.velocity.X > 0)
            {
                st.ScaleX = -1;
            }
            tt.X = _model.position.X+drawPosX;
            tt.Y = _model.position.Y+drawPosY;

            // Scaling is applied after the translation, so mirroring about the model's X flips the
            // sprite in place around its centre.
            st.CenterX = _model.position.X;
        }
    }
}
