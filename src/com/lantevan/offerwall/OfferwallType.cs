/*
 * Offerwall providers: Tapjoy is 0 and SponsePay is 1.
 */
using com.lantevan.offerwall;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.offerwall
{
  public enum OfferwallType
	{
		Tapjoy = 0,
			
		SponsePay = 1
	}

}
