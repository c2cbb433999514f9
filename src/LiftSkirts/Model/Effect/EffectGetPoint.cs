/*
 * Moves a score effect toward the fixed point (230, 20) at a constant speed of 10. Its heading
 * turns by at most 0.18 rad per update, which makes it curve in like a homing shot. Update does
 * not call the base Update, so the 40-step expiry does not apply. The effect ends only by reaching
 * the target or falling below Y 510. All four types steer the same way; Type only reports the
 * stored value.
 */
using System;
using System.Collections.Generic;

namespace LiftSkirts.Model.Effect
{
	public enum EffectGetPointType
	{
		優,
		良,
		可,
		不可,
    }

    public class EffectGetPoint : Effect
    {
        public EffectGetPointType Type
        {
            get
            {
                return this.type;
            }
        }

        /// <summary>
        /// Speed is the homing speed in px per update, and theta is the most the heading may turn
        /// per update, in radians.
        /// </summary>
        public const double speed = 10;
        public const double theta = 0.18;

        private EffectGetPointType type;

        public EffectGetPoint( EffectGetPointType _type )
        {
            this.type = _type;
        }

        private System.Windows.Point DstPoint = new System.Windows.Point( 230, 20 );

        public override void Update()
        {
            // This offset is taken before the move and is reused for the arrival test at the end.
            double dstToX = DstPoint.X - position.X;
            double dstToY = DstPoint.Y - position.Y;

            switch( type )
            {
                case EffectGetPointType.優:
                case EffectGetPointType.良:
                case EffectGetPointType.可:
                case EffectGetPointType.不可:

                    double v1 = velocity.X;
                    double v2 = velocity.Y;
                    // u is the direction to the target scaled to speed. At zero distance it falls
                    // back to straight down at full speed.
                    double sumXY = Math.Pow( dstToX * dstToX + dstToY * dstToY, 0.5 );
                    double u1;
                    double u2;
                    if( sumXY != 0 )
                    {
                        u1 = dstToX / sumXY * speed;
                        u2 = dstToY / sumXY * speed;
                    }
                    else
                    {
                        u1 = 0;
                        u2 = speed;
                    }


                    double r1, r2;
                    // r is the current velocity rotated by +theta, and q below is the same
                    // velocity rotated by -theta. Both keep its length.
                    r1 = Math.Cos( theta ) * v1 - Math.Sin( theta ) * v2;
                    r2 = Math.Sin( theta ) * v1 + Math.Cos( theta ) * v2;

                    // The effect snaps to u when the target lies within theta of the current
                    // heading. A zero velocity also snaps, since both sides are 0, so an effect at
                    // rest leaves at full speed.
                    if( v1 * u1 + v2 * u2 >= v1 * r1 + v2 * r2 )
                    {
                        velocity.X = u1;
                        velocity.Y = u2;
                    }
                    else
                    {
                        double q1, q2;
   
                        q1 = Math.Cos( theta ) * v1 + Math.Sin( theta ) * v2;
                        q2 = -Math.Sin( theta ) * v1 + Math.Cos( theta ) * v2;

                        // This picks whichever rotation points more toward the target. For v =
                        // (10, 0) and a target straight below, r = (9.84, 1.79) wins because it
                        // has the larger dot product with (0, 100).
                        if( dstToX * r1 + dstToY * r2 >= dstToX * q1 + dstToY * q2 )
                        {
                            velocity.X = r1;
                            velocity.Y = r2;
                        }
                        else
                        {
                            velocity.X = q1;
                            velocity.Y = q2;
                        }
                    }

                    break;
            }

            position.X += velocity.X;
            position.Y += velocity.Y;

            // The effect is removed below Y 510, or when its squared distance before the move is
            // at most 30, which is about 5.5 px.
            if( position.Y > 510 )
            {
                this.Remove();
            }
            else if( dstToX * dstToX + dstToY * dstToY <= 30 )
            {
                this.Remove();
            }

            OnMoved( this );
        }
    }
}
