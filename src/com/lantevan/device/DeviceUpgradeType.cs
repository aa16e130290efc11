/*
 * Device upgrade tiers coded 1–3, from Low to High.
 */
using com.lantevan.device;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.device
{
  public enum DeviceUpgradeType
	{
		Low = 1,
			
		Middle = 2,
			
		High = 3
	}

}
