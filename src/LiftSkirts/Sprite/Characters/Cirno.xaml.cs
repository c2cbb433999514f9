/*
 * Sprite that follows a character model through the model's Moved event. A translate moves the
 * sprite's center onto the model position. A scale flips it horizontally to face the direction of
 * travel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LiftSkirts.Sprite.Characters
{
    public partial class Cirno : UserControl
    {
        private LiftSkirts.Model.Characters.Cirno _model;

        private double drawPosY = -1;
        private double drawPosX = -1;

        private TransformGroup tg = new TransformGroup();
        private TranslateTransform tt = new TranslateTransform();
        private RotateTransform rt = new RotateTransform();
        private ScaleTransform st = new ScaleTransform();

        public Cirno(LiftSkirts.Model.Characters.Cirno model)
        {
            InitializeComponent();

            _model = model;
            _model.Moved += modelMoved;
            _model.usercontrol = this;
            base.SetValue(Canvas.LeftProperty, 0.0);
            base.SetValue(Canvas.TopProperty, 0.0);

            // 描画オフセットを調整
            drawPosY = -0.5 * base.Height;
            // Halving the size centers the image on the model position rather than placing its
            // top-left corner there.
            drawPosX = -0.5 * base.Width;

            // The translate comes before the scale so that the flip happens around the
            // already-moved center.
            tg.Children.Add(tt);
            tg.Children.Add(rt);
            tg.Children.Add(st);
            st.CenterX = 0.5 * base.Width;
            this.RenderTransform = tg;

            SetProperty();
        }

        private void modelMoved(object obj, System.EventArgs e)
        {
            SetProperty();
        }

        private void SetProperty()
        {
            // A negative velocity keeps the normal image (ScaleX 1) and a positive one mirrors it
            // (ScaleX -1). Zero velocity keeps whichever way the sprite last faced.
            if (_model.velocity.X < 0)
            {
                st.ScaleX = 1;
            }
            else if (_model.velocity.X > 0)
            {
                st.ScaleX = -1;
            }

            
            // 移動座標をセット。
            tt.X = _model.position.X + drawPosX;
            tt.Y = _model.position.Y + drawPosY;
            // After translation the sprite spans position.X − Width/2 to position.X + Width/2, so
            // flipping about position.X mirrors it in place.
            st.CenterX = _model.position.X;
        }
    }
}
