/*
 * Foreground layer whose update only notifies listeners through OnMoved and whose removal does
 * nothing.
 */
namespace LiftSkirts.Model
{
    public class Foreground01 : ForeGround
    {
        int substatus;
        public override void Update()
        {
            OnMoved(this);
        }

        public override void Remove()
        {
        }

    }
}
