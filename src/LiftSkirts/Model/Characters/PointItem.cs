/*
 * Bouncing point pickup. Update applies gravity, moves by velocity, bounces off the floor at y
 * 620, and queues the item for deletion once x leaves the range -5 to 645. Setting ItemSize swaps
 * in a fresh circular collision with radius 16 for Big or 9 for Small.
 */
using GameHelper.Collisions;
using GameHelper.Model;

namespace LiftSkirts.Model.Characters
{
   public class PointItem : BaseObject
    {
        public enum ItemColor
        {
            Blue,
            Cyan,
            Green,
            Orange,
            Red,
            Violet,
            White,
            Yellow
        }

        public ItemColor itemColor;
        
        public enum ItemSizeType
        {
            Big,Small
        }

        private ItemSizeType itemSize;
        private bool isJumping;
        /// <summary>
        /// The constructor sets the itemSize field, not the property, so no collision exists until
        /// ItemSize is assigned.
        /// </summary>
        public PointItem()
        {
            this.itemColor = ItemColor.Yellow;
            this.itemSize = ItemSizeType.Small;
                }

        public ItemSizeType ItemSize
        {
            get
            {
                return this.itemSize;
            }
            set
            {
                CollisionCircle c = new CollisionCircle(this);
                if (value == ItemSizeType.Big)
                    c.radius = 16;
                else
                    c.radius = 9;
                this.collision = c;
                this.itemSize = value;
               
            }
        }
        public override void Remove()
        {
            GameScreen.Instance.InstancesPointItem2Del.Add(this);
        }

        public void Update()
        {

            // Gravity of 1.2 is added before moving, e.g. starting at rest the item falls 1.2 and
            // then 2.4 on the next update.
            this.velocity.Y += 1.2;
            this.position.Y += this.velocity.Y;
            this.position.X += this.velocity.X;


            // 床に当たったときの処理
            if (position.Y > 620)      // 底辺に当たった時
            {
                position.Y = 620;
                // The position is clamped to the floor and the vertical speed is negated with no
                // damping, so the item leaves the floor as fast as it hit it.
                velocity.Y = -velocity.Y;
            }

            // 場外処理
            if (position.X < -5 || position.X > 645)
            { 
              // Remove only queues the item in InstancesPointItem2Del, so this Update still
              // finishes and OnMoved still runs this frame.
              Remove();
            }

            OnMoved(this);
        }
    }
}
