/*
 * Abstract game object whose subclasses must supply a per-call Update.
 */
using System.Windows;
using GameHelper.Model;

namespace LiftSkirts.Model
{
    #region ForeGround
    public abstract class ForeGround : BaseObject
    {
        public abstract void Update();
    }
    #endregion

}
