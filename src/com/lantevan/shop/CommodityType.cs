/*
 * Shop item kinds coded 1–8. CostType uses the same codes 1–3 for Coin, Diamond and UpgradeStone.
 */
using com.lantevan.shop;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  public enum CommodityType
	{
		Coin = 1,
			
		Diamond = 2,
			
		UpgradeStone = 3,
			
		KeyMaterial = 4,
			
		NormalMaterial = 5,
			
		Gun = 6,
			
		Title = 7,
			
		Ticket = 8
	}

}
