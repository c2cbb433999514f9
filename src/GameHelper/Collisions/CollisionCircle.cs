/*
 * Circular collision shape: the base Collision bound to an owner object plus a public radius,
 * which stays 0 until a caller sets it.
 */
using System;
using GameHelper.Model;
using GameHelper.Collisions;

namespace GameHelper.Collisions
{
   public class CollisionCircle : Collision
    {
       public double radius;

       public CollisionCircle(GameHelper.Model.Object owner)
            : base(owner)
        { 
            
        }
    }
}
