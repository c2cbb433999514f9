/*
 * Pairs a time value with a TargetType.
 */
using LiftSkirts.Model.Characters;

namespace LiftSkirts.Data
{
    #region AppearData
    public class AppearData
    {
        public ulong time;
        public TargetType type;
    }
    #endregion
}
