/*
 * Burst effect of fourteen images flying outward from a center point. Each image has a fixed
 * direction and speed taken from two parallel arrays. Each Moved event pushes every image out
 * along its direction by Substatus times its speed, and re-centers the whole control on the model
 * position.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LiftSkirts.Sprite.Effects
{
    public partial class HitEffect : UserControl
    {
        /// <summary>
        /// Each per-image array, and the fourteen named images, must hold at least this many
        /// entries or the loops go out of range.
        /// </summary>
        const int itemNum = 14;

        /// <summary>
        /// The value at index i is the distance image i travels per step of the model's Substatus.
        /// </summary>
        private readonly double[] speeda = { 4, 1.2, 2.8, 3.0, 2.7, 2.9, 3.1, 3.0, 2.35, 3.8, 1.9, 2.5, 3.5, 2.1 };
        /// <summary>
        /// Direction of image i in radians, used both to turn the image and to move it outward.
        /// </summary>
        private readonly double[] radiana = { 0, 0.51, 0.93, 1.48, 1.95, 2.38, 2.71, 3.02, 3.50, 4.41, 4.82, 5.22, 5.420, 6.10 };


        private LiftSkirts.Model.Effect.HitEffect _model;
        private Image[] imagea;
        private RotateTransform[] rta;
        private TranslateTransform[] tta;
        private ScaleTransform[] sta;


        private double drawPosY = -1;
        private double drawPosX = -1;

        private TransformGroup tg = new TransformGroup();
        private TranslateTransform tt = new TranslateTransform();
        private RotateTransform rt = new RotateTransform();
        private ScaleTransform st = new ScaleTransform();

        public HitEffect(LiftSkirts.Model.Effect.HitEffect model)
        {
            InitializeComponent();

            _model = model;
            _model.Moved += modelMoved;
            _model.usercontrol = this;
            base.SetValue(Canvas.LeftProperty, 0.0);
            base.SetValue(Canvas.TopProperty, 0.0);

            // 描画オフセットを調整
            drawPosY = -0.5 * base.Height;
            drawPosX = -0.5 * base.Width;

            tg.Children.Add(tt);
            tg.Children.Add(rt);
            tg.Children.Add(st);
            this.RenderTransform = tg;

            // The order here matches index i in speeda and radiana, so reordering images changes
            // which direction each one flies.
            imagea = new Image[] {
                image01, 
                image02, 
                image03, 
                image04, 
                image05, 
                image06, 
                image07, 
                image08, 
                image09, 
                image10, 
                image11, 
                image12, 
                image13, 
                image14 
            };

            rta = new RotateTransform[] {
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
                new RotateTransform(),
            };
            tta = new TranslateTransform[] {
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
                new TranslateTransform(),
            };
            sta = new ScaleTransform[] {
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
                new ScaleTransform(),
            };

            for (var i = 0; i < itemNum; i++)
            {
                TransformGroup _tg = new TransformGroup();
                // Converts radians to degrees and adds 90 so each image points along its flight
                // direction, for example 0 rad → 90°.
                rta[i].Angle = radiana[i] * 180.0 / Math.PI + 90.0;
                // Rotation comes before translation, so each image turns about its own origin and
                // the outward offset, applied afterward in canvas space, follows the unrotated
                // direction vector.
                _tg.Children.Add(rta[i]);
                _tg.Children.Add(tta[i]);
                _tg.Children.Add(sta[i]);
                imagea[i].RenderTransform = _tg;

                // Pinning every image to the canvas origin makes its translate offset its full
                // displacement from the burst center.
                imagea[i].SetValue(Canvas.LeftProperty, 0.0);
                imagea[i].SetValue(Canvas.TopProperty, 0.0);
            }

            SetProperty();
        }

        private void modelMoved(object obj, System.EventArgs e)
        {
            SetProperty();
        }

        private void SetProperty()
        {
            for (var i = 0; i < itemNum; i++)
            {
                // The offset is polar, distance = Substatus × speed. With Substatus 10, image 0
                // (speed 4, angle 0) lands at (40, 0), and image 2 (speed 2.8, 0.93 rad) lands
                // near (16.8, 22.4).
                tta[i].X = _model.Substatus * speeda[i] * Math.Cos(radiana[i]);
                tta[i].Y = _model.Substatus * speeda[i] * Math.Sin(radiana[i]);
            }

            
            // 移動座標をセット。
            tt.X = _model.position.X + drawPosX;
            tt.Y = _model.position.Y + drawPosY;
            
        }
    }
}
