/*
 * Base game object that holds a position and a collision shape.
 */
using System;
using System.Windows;

using GameHelper.Collisions;

namespace GameHelper.Model
{
    public class Object
    {
        //位置
        public Point position;

        /// <summary>
        /// 衝突オブジェクト
        /// </summary>
        public Collision collision;
    }
}
