/*
 * A line segment of the given length, centred on its owner's position and turned by angle, which
 * Math.Cos and Math.Sin take in radians.
 */
using System;
using GameHelper.Model;
using System.Windows;

namespace GameHelper.Collisions
{
    public class CollisionSegment : Collision
    {
        public double length;
        public double width;
        public double angle;

        public CollisionSegment(GameHelper.Model.Object owner) :base(owner){}

        public void GetEdgePoints(out Point a, out Point b)
        {
            a = new Point();
            b = new Point();

            double cos = Math.Cos(this.angle);
            double sin = Math.Sin(this.angle);

            double halfLength = this.length / 2;

            // Length 10, angle 0 and owner at (100,50) give ends (105,50) and (95,50).
            a.X = this.Owner.position.X + (cos * halfLength);
            a.Y = this.Owner.position.Y + (sin * halfLength);

            b.X = this.Owner.position.X - (cos * halfLength);
            b.Y = this.Owner.position.Y - (sin * halfLength);
        }
    }
}
