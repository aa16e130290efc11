/*
 * Event bonus kinds coded 1–3: double attack, double exp and double coins.
 */
using com.lantevan.logon;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  public enum ActivityType
	{
		DoubleAttack = 1,
			
		DoubleExp = 2,
			
		DoubleCoins = 3
	}

}
