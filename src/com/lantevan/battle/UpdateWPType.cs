/*
 * Three WP update modes, coded 1–3.
 */
using com.lantevan.common;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  public enum UpdateWPType
	{
		FullWP = 1,
			
		UpdateWP = 2,
			
		FullWPFree = 3
	}

}
