/*
 * Abstract game model that adds motion fields, a linked UI control and a Moved event to the base
 * object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GameHelper.Collisions;


namespace LiftSkirts.Model
{
    public abstract class BaseObject : GameHelper.Model.Object
    {
        public EventHandler Moved;

        public Point velocity;
        public double speed;
        public double radian;

        /// <summary>
        /// このモデルに紐づけられたUIコントロール
        /// </summary>
        public UserControl usercontrol;

        public abstract void Remove();

        // 移動した時に実行
        protected void OnMoved(object sender)
        {
            // Subclasses call this after changing position, so bound sprites can redraw; with no
            // subscribers nothing is raised.
            if(Moved != null)
                Moved(sender, new EventArgs());
        }
    }
}
