/*
 * Reasons are coded 1 (others) and 2 (update), so 0 names no member.
 */
using com.lantevan.common;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  public enum ReasonType
	{
		others = 1,
			
		update = 2
	}

}
