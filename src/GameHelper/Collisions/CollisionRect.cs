/*
 * A collision shape with public indexX, indexY, width and height values, attached to its owner
 * through the Collision base constructor.
 */
using System;
using GameHelper.Model;

namespace GameHelper.Collisions
{
	public class CollisionRect : Collision
	{
		public double indexX;
		public double indexY;
		public double width;
		public double height;

		public CollisionRect( GameHelper.Model.Object owner )
			: base( owner )
		{
		}
	}
}
