/*
 * Holds the circuit count (31) and switch count (16) as compile-time constants.
 */
namespace VpxLink
{
	public class Constants
	{
		public const int NumberOfCircuits = 31;
		public const int NumberOfSwitches = 16;

		public Constants()
		{
		}
	}
}
