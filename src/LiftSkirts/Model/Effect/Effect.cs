/*
 * A base effect that ages by one substatus step per update. Once substatus passes 40, it queues
 * itself in GameScreen.Instance.InstancesEffect2Del instead of being removed at once.
 */
using GameHelper.Model;

namespace LiftSkirts.Model.Effect
{
    public class Effect : BaseObject
    {
        protected int substatus;
        public int Substatus
        {
            get
            {
                return substatus;
            }
        }

        public virtual void Update()
        {
            if ( substatus > 40 )
            {
                Remove();
            }

            ++substatus;
        }

        public override void Remove()
        {
            GameScreen.Instance.InstancesEffect2Del.Add( this );
        }
    }
}
