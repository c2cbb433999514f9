/*
 * Declares the Const class, which has no members.
 */
namespace LiftSkirts.Const
{
    public class Const
    {
    }
}
