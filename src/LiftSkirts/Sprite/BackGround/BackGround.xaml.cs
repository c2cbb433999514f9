/*
 * Draws the background by showing the WPF canvas and image that match the model's state. The
 * constructor wires the sprite to the model, and every Moved event from the model calls
 * SetProperty again. The sprite therefore follows changes to the model's Type and substatus
 * without being polled. In the 通常 state the normal images cycle with substatus. Each rank state
 * shows its own canvas.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using LiftSkirts.Model.BackGround;

namespace LiftSkirts.Sprite.BackGround
{
    public partial class BackGround : UserControl
    {
        private LiftSkirts.Model.BackGround.BackGround _model;
        public BackGround( LiftSkirts.Model.BackGround.BackGround model )
        {
            InitializeComponent();
            _model = model;

            // The model's Moved event is the only trigger, apart from this constructor, that
            // refreshes the visuals.
            _model.Moved += new EventHandler( modelMoved );
            // Gives the model a reference back to this sprite.
            _model.usercontrol = this;

            // Spriteの設定更新
            SetProperty();
        }

        private void modelMoved( object obj, EventArgs e )
        {
            SetProperty();
        }

        /// <summary>
        /// Each listed Type makes exactly one of the five canvases visible: 通常 shows Normal, 優
        /// shows RankA, 良 shows RankB, 可 shows RankC and 不可 shows RankD. A Type not listed leaves
        /// visibility as it was last set.
        /// </summary>
        private void SetProperty()
        {
            switch ( _model.Type )
            {
                case LiftSkirts.Model.BackGround.BackGround.BackGroundStatus.通常:
                    CanvasNormal.Visibility = Visibility.Visible;
                    CanvasRankA.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankB.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankC.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankD.Visibility = System.Windows.Visibility.Collapsed;

                    // substatus chooses the frame: below 60 shows image 01, 60 to 119 shows 02,
                    // and anything higher shows 03. For example, a substatus of 75 shows
                    // imageNormal02.
                    if ( _model.substatus < 60 )
                    {
                        imageNormal01.Visibility = System.Windows.Visibility.Visible;
                        imageNormal02.Visibility = System.Windows.Visibility.Collapsed;
                        imageNormal03.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else if ( _model.substatus < 120 )
                    {
                        imageNormal01.Visibility = System.Windows.Visibility.Collapsed;
                        imageNormal02.Visibility = System.Windows.Visibility.Visible;
                        imageNormal03.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        imageNormal01.Visibility = System.Windows.Visibility.Collapsed;
                        imageNormal02.Visibility = System.Windows.Visibility.Collapsed;
                        imageNormal03.Visibility = System.Windows.Visibility.Visible;
                    }
                    break;

                case LiftSkirts.Model.BackGround.BackGround.BackGroundStatus.不可:
                    CanvasNormal.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankA.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankB.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankC.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankD.Visibility = System.Windows.Visibility.Visible;

                    // Each rank canvas has a single image here, and it is only ever set to
                    // Visible, never collapsed.
                    ImageRankD01.Visibility = System.Windows.Visibility.Visible;
                    break;

                case LiftSkirts.Model.BackGround.BackGround.BackGroundStatus.優:
                    CanvasNormal.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankA.Visibility = System.Windows.Visibility.Visible;
                    CanvasRankB.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankC.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankD.Visibility = System.Windows.Visibility.Collapsed;

                    ImageRankA01.Visibility = System.Windows.Visibility.Visible;
                    break;

                case LiftSkirts.Model.BackGround.BackGround.BackGroundStatus.良:
                    CanvasNormal.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankA.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankB.Visibility = System.Windows.Visibility.Visible;
                    CanvasRankC.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankD.Visibility = System.Windows.Visibility.Collapsed;

                    ImageRankB01.Visibility = System.Windows.Visibility.Visible;
                    break;

                case LiftSkirts.Model.BackGround.BackGround.BackGroundStatus.可:
                    CanvasNormal.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankA.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankB.Visibility = System.Windows.Visibility.Collapsed;
                    CanvasRankC.Visibility = System.Windows.Visibility.Visible;
                    CanvasRankD.Visibility = System.Windows.Visibility.Collapsed;

                    ImageRankC01.Visibility = System.Windows.Visibility.Visible;
                    break;


            }
        }
    }
}
