/*
 * An enum with two target kinds, NekomimiMaid fixed at 0 and Shujinko at 1.
 */
namespace LiftSkirts.Data
{
	public enum TargetType
	{
		NekomimiMaid = 0,
		Shujinko = 1,
	}
}
