/*
 * Kinds of shop info request, coded 1–4.
 */
using com.lantevan.shop;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.shop
{
  public enum RequestShopType
	{
		ShopInfo = 1,
			
		GachaInfo = 2,
			
		DiamondsInfo = 3,
			
		UpdateShopInfo = 4
	}

}
