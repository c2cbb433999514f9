/*
 * Declares small enums shared across the game: a movement style, a cause of death, a YukkuriType
 * list and a side.
 */
using GameHelper.Collisions;

namespace LiftSkirts
{
    public enum Move
    {
        straight,
        zigzag
    };

    public enum DieReason
    {
        Hit,
        TimeOver,
    };

    public enum YukkuriType
    {
        reimu,
        suireimu,
        marisa,
        dosmarisa
    };

    public enum Side
    {
        left,
        right
    };
}
