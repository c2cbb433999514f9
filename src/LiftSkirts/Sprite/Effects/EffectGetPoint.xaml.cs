/*
 * Sprite for the score-grade popup, centered on its model's position and moved whenever the model
 * raises Moved. At construction the model's Type chooses which of the four grade canvases to make
 * visible. A type with no case leaves all of them as the XAML set them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LiftSkirts.Sprite.Effects
{
    public partial class EffectGetPoint : UserControl
    {
        private LiftSkirts.Model.Effect.EffectGetPoint _model;

        private double drawPosY = -1;
        private double drawPosX = -1;

        private TransformGroup tg = new TransformGroup();
        private TranslateTransform tt = new TranslateTransform();
        private RotateTransform rt = new RotateTransform();
        private ScaleTransform st = new ScaleTransform();

        public EffectGetPoint(LiftSkirts.Model.Effect.EffectGetPoint model)
        {
            InitializeComponent();

            _model = model;
            _model.Moved += modelMoved;
            _model.usercontrol = this;
            // The placement comes only from the translate, since Canvas.Left and Top are held at
            // zero.
            base.SetValue(Canvas.LeftProperty, 0.0);
            base.SetValue(Canvas.TopProperty, 0.0);

            // 描画オフセットを調整
            drawPosY = -0.5 * base.Height;
            // Both offsets depend on Width and Height at construction time. The popup stays
            // centered on the model position only while the control keeps that size.
            drawPosX = -0.5 * base.Width;

            tg.Children.Add(tt);
            tg.Children.Add(rt);
            tg.Children.Add(st);
            // Rotation and scale are in the group but left at identity, so only the translation
            // affects drawing.
            this.RenderTransform = tg;

            SetProperty();

            // The Type is read once here, so a later change to it on the model does not switch the
            // canvas.
            switch (_model.Type)
            {
                case LiftSkirts.Model.Effect.EffectGetPointType.優:
                    CanvasYu.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Effect.EffectGetPointType.良:
                    CanvasRyo.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Effect.EffectGetPointType.可:
                    CanvasKa.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Effect.EffectGetPointType.不可:
                    CanvasFuka.Visibility = System.Windows.Visibility.Visible;
                    break;

            }
        }

        private void modelMoved(object obj, System.EventArgs e)
        {
            SetProperty();
        }

        private void SetProperty()
        {
            // 移動座標をセット。
            tt.X = _model.position.X + drawPosX;
            tt.Y = _model.position.Y + drawPosY;
        }
    }
}
