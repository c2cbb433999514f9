/*
 * Background state machine advanced once per Update. A normal state and four grade states each
 * count updates in substatus. A grade state returns to normal after 60 updates, and normal
 * restarts its own count every 180. Setting Type always resets substatus to 0, so the count
 * measures updates since the last state change. Update ends by notifying listeners through
 * OnMoved.
 */
using System;

namespace LiftSkirts.Model.BackGround{
    public class BackGround : BaseObject{

        public enum BackGroundStatus{
            通常
            ,優
            ,良
            ,可
            ,不可
        }

        public int substatus;
        /// <summary>
        /// Backing field for Type; the switch in Update reads it directly.
        /// </summary>
        BackGroundStatus type; 
        public override void Remove(){
        }


        public void Update(){
            switch (this.type)
            {

                case BackGroundStatus.通常:
                    {
                        substatus++;

                        // Assigning the same normal state only resets the counter, so in normal
                        // substatus cycles from 0 up to 180 again and again.
                        if (substatus == 180)
                        {
                            Type = BackGroundStatus.通常;
                        }

                        break;

                    }
                case BackGroundStatus.優:
                    {
                        substatus++;
                        // E.g. after Type is set to 優, the 60th Update brings substatus to 60 and
                        // switches back to 通常 with the count reset to 0.
                        if (substatus == 60)
                        {
                            Type = BackGroundStatus.通常;
                        }
                        break;
                    }
                case BackGroundStatus.良:
                    {
                        substatus++;
                        if (substatus == 60)
                        {
                            Type = BackGroundStatus.通常;
                        }
                        break;
                    }
                case BackGroundStatus.可:
                    {
                        substatus++;
                        if (substatus == 60)
                        {
                            Type = BackGroundStatus.通常;
                        }
                        break;
                    }
                case BackGroundStatus.不可:
                    {
                        substatus++;
                        if (substatus == 60)
                        {
                            Type = BackGroundStatus.通常;
                        }
                        break;
                    }
                
            }


            // Runs in every state, after any transition made above.
            OnMoved(this);
        }

        public BackGround(){
            Type = BackGroundStatus.通常;
        }

        /// <summary>
        /// This setter is the only place that resets substatus; writing the type field directly
        /// would keep the old count.
        /// </summary>
        public BackGroundStatus Type
        {
            set
            {
                this.type = value;
                this.substatus = 0;
            }

            get
            {
                return this.type;
            }
        }

    }
}
