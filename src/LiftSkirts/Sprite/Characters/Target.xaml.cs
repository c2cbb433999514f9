/*
 * View that draws a Target model as one of two characters, each with two animation frames. The
 * constructor links view and model both ways, hides the canvas that does not match the model's
 * type, and builds a translate, rotate and scale group. Each Moved event reruns SetProperty, which
 * picks the frame and facing from substatus and moves the sprite centre onto the model position.
 */
#region using

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using LiftSkirts.Model.Characters;
using LiftSkirts.Data;

#endregion

namespace LiftSkirts.Sprite.Characters
{
  #region Target
  public partial class Target : UserControl
  {
    private LiftSkirts.Model.Characters.Target _model;
    private double drawPosY = -1.0;
    private double drawPosX = -1.0;
    private TransformGroup tg = new TransformGroup();
    private TranslateTransform tt = new TranslateTransform();
    private RotateTransform rt = new RotateTransform();
    private ScaleTransform st = new ScaleTransform();

    public Target(LiftSkirts.Model.Characters.Target model)
    {
      InitializeComponent();

      _model = model;
      _model.Moved += new EventHandler(modelMoved);
      _model.usercontrol = this;

      SetValue(Canvas.LeftProperty, 0.0);
      SetValue(Canvas.TopProperty, 0.0);
      // Any other type collapses neither canvas.
      switch(_model.type) {
        case TargetType.NekomimiMaid:
          CanvasDummy.Visibility = Visibility.Collapsed;
          break;
        case TargetType.Shujinko:
          CanvasTarget.Visibility = Visibility.Collapsed;
          break;
      }

      // Half the markup size, so the translate centres the sprite on the model position.
      drawPosY = -0.5 * Height;
      drawPosX = -0.5 * Width;

      // Children apply in order, so scaling happens after the translate, in the parent's
      // coordinates.
      tg.Children.Add(tt);
      tg.Children.Add(rt);
      tg.Children.Add(st);
      RenderTransform = tg;

      SetProperty();
    }
    private void modelMoved(object obj, System.EventArgs e)
    {
      SetProperty();
    }

    private void SetProperty()
    {
      // The translate has already put the sprite's centre at the model's x, so scaling about that
      // x with ScaleX -1 mirrors the sprite in place.
      st.CenterX = _model.position.X;
      if(_model.type == TargetType.Shujinko) {
        // Substatus 1 and 4 show frame 01, while 0, 2, 3 and 5 show frame 02. Values 3 to 5 face
        // mirrored, and any other value leaves the previous images and scale.
        switch(_model.substatus) {
          case 1:
            imageDummy01.Visibility = Visibility.Visible;
            imageDummy02.Visibility = Visibility.Collapsed;
            st.ScaleX = 1.0;
            break;
          case 0:
          case 2:
            imageDummy01.Visibility = Visibility.Collapsed;
            imageDummy02.Visibility = Visibility.Visible;
            st.ScaleX = 1.0;
            break;
          case 4:
            imageDummy01.Visibility = Visibility.Visible;
            imageDummy02.Visibility = Visibility.Collapsed;
            st.ScaleX = -1.0;
            break;
          case 3:
          case 5:
            imageDummy01.Visibility = Visibility.Collapsed;
            imageDummy02.Visibility = Visibility.Visible;
            st.ScaleX = -1.0;
            break;
        }
      } else {
        switch(_model.substatus) {
          case 1:
            imageMaid01.Visibility = Visibility.Visible;
            imageMaid02.Visibility = Visibility.Collapsed;
            st.ScaleX = 1.0;
            break;
          case 0:
          case 2:
            imageMaid01.Visibility = Visibility.Collapsed;
            imageMaid02.Visibility = Visibility.Visible;
            st.ScaleX = 1.0;
            break;
          case 4:
            imageMaid01.Visibility = Visibility.Visible;
            imageMaid02.Visibility = Visibility.Collapsed;
            st.ScaleX = -1.0;
            break;
          case 3:
          case 5:
            imageMaid01.Visibility = Visibility.Collapsed;
            imageMaid02.Visibility = Visibility.Visible;
            st.ScaleX = -1.0;
            break;
        }
      }
      tt.X = _model.position.X + drawPosX;
      tt.Y = _model.position.Y + drawPosY;
    }

  }
  #endregion
}
