/*
 * Kinds of resource requested in battle, coded 1–6 from Coin to Stone.
 */
using com.lantevan.common;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.battle
{
  public enum RequestType
	{
		Coin = 1,
			
		Diamond = 2,
			
		Material = 3,
			
		KeyMaterial = 4,
			
		Gun = 5,
			
		Stone = 6
	}

}
