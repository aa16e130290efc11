/*
 * Task reward kinds coded 1–3: double coins, double exp and war points.
 */
using com.lantevan.mission;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.mission
{
  public enum TaskBonus
	{
		doubleCoins = 1,
			
		doubleExp = 2,
			
		warPoint = 3
	}

}
