/*
 * Runs one enemy per call to Update, which does four things in order: it may drop a point item,
 * steps a five-state movement machine, counts how long the current state has lasted, and then
 * applies velocity and calls OnMoved. The robot patrols left and right between X 0 and 640. When
 * it comes within 20 px of the Cirno model's X, it stops, dives to Y 395, climbs back to Y 150 and
 * raises its level. Every level makes both the patrol and the dive faster. All spawned items and
 * sounds go through the shared GameScreen.Instance.
 */
using GameHelper.Model;
using GameHelper.Collisions;

namespace LiftSkirts.Model.Characters
{
	public class SaikyoRobot : BaseObject
	{
		
		/// <summary>
		/// The two Normal states patrol. BeforeDown pauses, Downing drops and AfterDown climbs
		/// back.
		/// </summary>
		public enum Status
        {
            NormalLeft,
            NormalRight,
            BeforeDown,
            Downing,
            AfterDown,
		}

        private Status status = Status.NormalRight;

        /// <summary>
        /// The number of updates between point item drops. It is also reused as the pause length in
        /// BeforeDown.
        /// </summary>
        public const int elapsePointItem = 10;

        /// <summary>
        /// The robot collides as a circle of radius 60 centred on its owner.
        /// </summary>
        public SaikyoRobot()
        {
            CollisionCircle cc = new CollisionCircle( this );
            cc.radius = 60;

            collision = cc;
        }

        /// <summary>
        /// Counts the consecutive updates spent in the current status and goes back to 0 whenever
        /// the status changes.
        /// </summary>
        public int substatus;

        /// <summary>
        /// Starts at 1 and goes up after each completed dive. Each level adds 0.1 to the patrol
        /// speed and 0.15 to the dive speed.
        /// </summary>
        public int level = 1;

        /// <summary>
        /// Counts updates toward the next point item drop and is reset to 0 when it reaches
        /// elapsePointItem.
        /// </summary>
        public int elapse = 0;

		/// <summary>
		/// Does nothing, so calling Remove leaves the robot in play.
		/// </summary>
		public override void Remove()
		{
		}

        public void Update()
        {
            // The status is captured before the state machine runs so that the substatus
            // bookkeeping below can tell whether it changed.
            Status oldstatus = status;



            ++elapse;
            if( elapse == elapsePointItem )
            {
                elapse = 0;

                PointItem item = new PointItem();

                // X speed falls in [1, 5.2) and Y speed in [0.1, 2.1). The item starts at the
                // robot's position.
                item.velocity.X = GameHelper.RandomCreator.randomInstance.NextDouble() * 4.2 + 1;
                item.velocity.Y = GameHelper.RandomCreator.randomInstance.NextDouble() * 2 + 0.1;

                item.position.X = this.position.X;
                item.position.Y = this.position.Y;

                // A roll of 0 (half the time) sends the item to the left instead.
                int num = GameHelper.RandomCreator.randomInstance.Next( 2 );
                if( num == 0 )
                {
                    item.velocity.X = -item.velocity.X;
                }

                // The same roll sets both size and colour, and num % 8 keeps num's parity. So Big
                // items only get Blue, Green, Red or White, and Small ones only Cyan, Orange,
                // Violet or Yellow; for example 12 gives Big Red and 5 gives Small Violet.
                num = GameHelper.RandomCreator.randomInstance.Next( 16 );

                if( num % 2 == 0 )
                {
                    item.ItemSize = PointItem.ItemSizeType.Big;
                }
                else
                {
                    item.ItemSize = PointItem.ItemSizeType.Small;
                }

                switch( num % 8 )
                {
                    case 0:
                        item.itemColor = PointItem.ItemColor.Blue;
                        break;
                    case 1:
                        item.itemColor = PointItem.ItemColor.Cyan;
                        break;
                    case 2:
                        item.itemColor = PointItem.ItemColor.Green;
                        break;
                    case 3:
                        item.itemColor = PointItem.ItemColor.Orange;
                        break;
                    case 4:
                        item.itemColor = PointItem.ItemColor.Red;
                        break;
                    case 5:
                        item.itemColor = PointItem.ItemColor.Violet;
                        break;
                    case 6:
                        item.itemColor = PointItem.ItemColor.White;
                        break;
                    case 7:
                        item.itemColor = PointItem.ItemColor.Yellow;
                        break;
                }

                System.Windows.Controls.UserControl sprite;
                // An even roll (ItemSize Big) uses the PointItemBig sprite, an odd roll the PointItem one.
                if( num % 2 == 0  )
                {
                    sprite = new LiftSkirts.Sprite.Characters.PointItemBig( item );
                }
                else
                {
                    sprite = new LiftSkirts.Sprite.Characters.PointItem( item );
                }

                // The item model goes into the screen's point item list and its sprite is added as
                // a character.
                GameScreen.Instance.InstancesPointItem.Add( item );
                GameScreen.Instance.AddCharacter( sprite );



            }


            switch( status )
            {
                case Status.NormalLeft:
                    // Patrol speed at level 1 is 0.1 * 1 + 2.0 = 2.1 px per update, and at level 5
                    // it is 2.5.
                    this.velocity.X = -1 * ( 0.1 * level + 2.0 );
                    this.velocity.Y = 0;

                    if( this.position.X <= 0 )
                    {
                        this.status = Status.NormalRight;
                    }

                    // This check runs after the edge turn, so being within 20 px of Cirno's X
                    // overrides the turn and starts a dive with the Oh sound.
                    if( this.position.X > GameScreen.Instance.cirnoModel.position.X - 20 &&
                        this.position.X < GameScreen.Instance.cirnoModel.position.X + 20 )
                    {
                        this.status = Status.BeforeDown;
                        GameScreen.Instance.Play( GameScreen.SETYPE.Oh );
                    }
                    break;

                case Status.NormalRight:
                    this.velocity.X = ( 0.1 * level + 2.0 );
                    this.velocity.Y = 0;

                    // 640 is the right edge of the patrol, matching the left edge at X 0 in
                    // NormalLeft.
                    if( this.position.X >= 640 )
                    {
                        this.status = Status.NormalLeft;
                    }

                    if( this.position.X > GameScreen.Instance.cirnoModel.position.X - 20 &&
                        this.position.X < GameScreen.Instance.cirnoModel.position.X + 20 )
                    {
                        this.status = Status.BeforeDown;
                        GameScreen.Instance.Play( GameScreen.SETYPE.Oh );
                    }
                    break;

                case Status.BeforeDown:
                    this.velocity.X = 0;
                    this.velocity.Y = 0;

                    // On entry substatus is 0 and rises by 1 per stationary update, so the robot
                    // switches to Downing on the eleventh update spent in BeforeDown.
                    if( substatus >= SaikyoRobot.elapsePointItem )
                    {
                        this.status = Status.Downing;
                    }
                    break;

                case Status.Downing:
                    this.velocity.X = 0;
                    // Dive speed is 6.15 px per update at level 1 and 6.3 at level 2.
                    this.velocity.Y = 0.15 * level + 6.0;

                    if( this.position.Y > 395 )
                    {
                        this.status = Status.AfterDown;
                        // Y is set to 395 here, but the move at the end of Update still adds this
                        // update's downward velocity.
                        this.position.Y = 395;
                    }
                    break;

                case Status.AfterDown:
                    this.velocity.X = 0;
                    // The climb uses the same speed as the dive, just upward.
                    this.velocity.Y = -( 0.15 * level + 6.0 );

                    if( this.position.Y < 150 )
                    {
                        // After the climb, the robot patrols toward the side where Cirno now is.
                        if( this.position.X < GameScreen.Instance.cirnoModel.position.X )
                        {
                            this.status = Status.NormalRight;
                        }
                        else
                        {
                            this.status = Status.NormalLeft;
                        }

                        this.position.Y = 150;
                        ++level;
                    }
                    break;
            }

            // Any status change resets substatus to 0, so BeforeDown always starts its pause count
            // from zero.
            if( oldstatus == status )
            {
                ++substatus;
            }
            else
            {
                substatus = 0;
            }

            // Position moves only after the state machine has picked the velocity, so a state
            // change takes effect in the same update.
            this.position.X += this.velocity.X;
            this.position.Y += this.velocity.Y;

            OnMoved( this );
        }
    }
}
