/*
 * Billing kinds: GOOGLE is 1 and APPLE is 2.
 */
using com.lantevan.iap;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.iap
{
  public enum BillingType
	{
		GOOGLE = 1,
			
		APPLE = 2
	}

}
