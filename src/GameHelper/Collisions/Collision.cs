/*
 * Base shape for hit tests: an offset from its owner's position, a next link that chains extra
 * shapes, and an on/off check flag.
 */
using System.Windows;

namespace GameHelper.Collisions
{
    public abstract class Collision
    {
        public bool IsToCheck;
        public Point position;
        //linked list
        public Collision next;
        public GameHelper.Model.Object Owner;
        public Collision(Model.Object obj)
        {
            Owner = obj;
            next = null;
            IsToCheck = true;
        }
    }
}
