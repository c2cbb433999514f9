/*
 * Target character model that moves right by its horizontal velocity each update. For the two
 * animated types it advances a six-frame animation counter. It queues itself for deletion once
 * past the right edge.
 */
using System.Windows;
using LiftSkirts.Data;

namespace LiftSkirts.Model.Characters
{
    public class Target : BaseObject
    {
        public int substatus;
        public int sub;

        //的の種類
        public TargetType type;

        public Target(TargetType _type)
        {
            type = _type;
        }

        public override void Remove()
        {
            // Only queues this target on the game screen's deletion list, so removal happens
            // wherever that list is processed.
            GameScreen.Instance.InstancesTarget2Del.Add(this);

        }


        public void Update()
        {
            //移動
            position.X += velocity.X;

            switch (type)
            {
                case TargetType.NekomimiMaid:
                    // The frame index advances once every four updates and wraps after six frames,
                    // for example sub 3 → 0 moves substatus 5 → 0.
                    if (sub == 0) substatus = (substatus + 1) % 6;
                    sub = (sub + 1) % 4;
                    break;
                case TargetType.Shujinko:
                    // This type advances every three updates, so its six-frame cycle runs faster.
                    if (sub == 0) substatus = (substatus + 1) % 6;
                    sub = (sub + 1) % 3;
                    break;
            }

            OnMoved(this);

            //画面外にいったら消去
            if (position.X > 660)
            {
                // This fires after OnMoved, so the sprite has already drawn the off-screen
                // position.
                Remove();
                return;
            }
        }



    }
}
