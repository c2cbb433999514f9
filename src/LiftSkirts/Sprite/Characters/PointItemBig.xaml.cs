/*
 * View for a PointItem model. It subscribes to the model's Moved event, points the model back at
 * itself and shows the image for the model's colour. On each move it shifts a translate transform
 * so the sprite's centre sits on the model's position.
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
  public partial class PointItemBig : UserControl
  {
    private LiftSkirts.Model.Characters.PointItem _model;
    private double drawPosY = -1;
    private double drawPosX = -1;
    /// <summary>
    /// The group holds only the translate that SetProperty updates.
    /// </summary>
    private TransformGroup tg = new TransformGroup();
    private TranslateTransform tt = new TranslateTransform();
    public PointItemBig(LiftSkirts.Model.Characters.PointItem model)
    {
      InitializeComponent();

      _model = model;
      _model.Moved += new EventHandler(modelMoved);
      _model.usercontrol = this;

      // Canvas offsets stay zero, so placement comes only from the transform.
      SetValue(Canvas.LeftProperty, 0.0);
      SetValue(Canvas.TopProperty, 0.0);

      // Offsets of half the markup size centre the sprite: a 40 by 40 sprite at model (100,200) is
      // drawn from (80,180).
      drawPosY = -0.5 * Height;
      drawPosX = -0.5 * Width;

      tg.Children.Add(tt);
      RenderTransform = tg;

      // Colours not listed leave every image as the markup sets it.
      switch(_model.itemColor) {
        case LiftSkirts.Model.Characters.PointItem.ItemColor.Blue:
          imageMaruBlue.Visibility = Visibility.Visible;
          break;
        case LiftSkirts.Model.Characters.PointItem.ItemColor.Cyan:
          imageMaruCyan.Visibility = Visibility.Visible;
          break;
        case LiftSkirts.Model.Characters.PointItem.ItemColor.Green:
          imageMaruGreen.Visibility = Visibility.Visible;
          break;
        case LiftSkirts.Model.Characters.PointItem.ItemColor.Orange:
          imageMaruOrange.Visibility = Visibility.Visible;
          break;
        case LiftSkirts.Model.Characters.PointItem.ItemColor.Red:
          imageMaruRed.Visibility = Visibility.Visible;
          break;
        case LiftSkirts.Model.Characters.PointItem.ItemColor.Violet:
          imageMaruViolet.Visibility = Visibility.Visible;
          break;
        case LiftSkirts.Model.Characters.PointItem.ItemColor.White:
          imageMaruWhite.Visibility = Visibility.Visible;
          break;
        case LiftSkirts.Model.Characters.PointItem.ItemColor.Yellow:
          imageMaruYellow.Visibility = Visibility.Visible;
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
      tt.X = _model.position.X + drawPosX;
      tt.Y = _model.position.Y + drawPosY;
    }


  }
}
