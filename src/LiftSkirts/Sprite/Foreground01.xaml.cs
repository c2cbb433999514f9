/*
 * Foreground sprite placed through Canvas.Left and Top, with its bottom-center on the model
 * position at construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace LiftSkirts.Sprite
{
    public partial class Foreground01 : UserControl
    {
        private double drawPosY;
        private double drawPosX;

        public Foreground01(LiftSkirts.Model.Foreground01 model)
        {
            InitializeComponent();
            model.Moved += _model_moved;
            // Offsetting by the full height and half the width anchors the bottom-center. For a
            // 200×100 control at position (300, 400), Left becomes 200 and Top becomes 300.
            drawPosY = -this.Height;
            drawPosX = -0.5 * this.Width;
            this.SetProperty(model);
        }

        private void _model_moved(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 移動座標をセット。
        /// </summary>
        private void SetProperty(LiftSkirts.Model.Foreground01 model)
        {
            // 移動座標をセット。
            base.SetValue(Canvas.LeftProperty, model.position.X + drawPosX);
            // This sets the canvas attached properties directly instead of using a render
            // transform, unlike the other sprites.
            base.SetValue(Canvas.TopProperty, model.position.Y + drawPosY);
        }
    }
}
