/*
 * Sprite for a point item, centered on its model's position. It redraws whenever the model raises
 * Moved. At construction it picks which colored image to show from the model's item color. Only
 * the translate transform is used, so the sprite never rotates or flips.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LiftSkirts.Sprite.Characters
{
    public partial class PointItem : UserControl
    {
        private LiftSkirts.Model.Characters.PointItem _model;

        private double drawPosY = -1;
        private double drawPosX = -1;

        private TransformGroup tg = new TransformGroup();
        private TranslateTransform tt = new TranslateTransform();

        public PointItem(LiftSkirts.Model.Characters.PointItem model)
        {
            InitializeComponent();

            _model = model;
            _model.Moved += modelMoved;
            _model.usercontrol = this;
            // Canvas.Left and Top are pinned to zero so the translate transform alone sets the
            // on-screen position.
            base.SetValue(Canvas.LeftProperty, 0.0);
            base.SetValue(Canvas.TopProperty, 0.0);

            // 描画オフセットを調整
            drawPosY = -0.5 * base.Height;
            drawPosX = -0.5 * base.Width;

            tg.Children.Add(tt);
            this.RenderTransform = tg;


            // Exactly one image is made visible for each listed color. A color not listed here
            // leaves every image in its XAML default visibility.
            switch (_model.itemColor)
            {
                case LiftSkirts.Model.Characters.PointItem.ItemColor.Blue:
                    imageKomaruBlue.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Characters.PointItem.ItemColor.Cyan:
                    imageKomaruCyan.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Characters.PointItem.ItemColor.Green:
                    imageKomaruGreen.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Characters.PointItem.ItemColor.Orange:
                    imageKomaruOrange.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Characters.PointItem.ItemColor.Red:
                    imageKomaruRed.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Characters.PointItem.ItemColor.Violet:
                    imageKomaruViolet.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Characters.PointItem.ItemColor.White:
                    imageKomaruWhite.Visibility = System.Windows.Visibility.Visible;
                    break;
                case LiftSkirts.Model.Characters.PointItem.ItemColor.Yellow:
                    imageKomaruYellow.Visibility = System.Windows.Visibility.Visible;
                    break;
            }

            SetProperty();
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
