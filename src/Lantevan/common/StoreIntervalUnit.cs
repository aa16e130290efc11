/*
 * Time units starting at 1, so the value 0 names no member.
 */
namespace Lantevan.common
{
	public enum StoreIntervalUnit
	{
		MINUTE = 1,

		SECOND = 2,

		MILLISECOND = 3
	}
}
