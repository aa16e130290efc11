/*
 * Payment currencies for shop costs, coded 1–4.
 */
using com.lantevan.shop;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  public enum CostType
	{
		Coin = 1,
			
		Diamond = 2,
			
		UpgradeStone = 3,
			
		FriendPoint = 4
	}

}
