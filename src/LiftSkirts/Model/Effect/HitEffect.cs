/*
 * Like Effect but lives longer: it is removed once substatus passes 50, and it calls OnMoved each
 * update.
 */
namespace LiftSkirts.Model.Effect
{
    public class HitEffect : Effect
    {
        override public void Update()
        {
            if( substatus > 50 )
            {
                Remove();
            }

            ++substatus;

            OnMoved( this );
        }
    }
}
