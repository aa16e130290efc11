/*
 * Purchase check outcomes coded 1–3: valid, invalid and already used.
 */
using com.lantevan.iap;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.iap
{
  public enum IAPResult
	{
		Valid = 1,
			
		Invalid = 2,
			
		AlreadyUsed = 3
	}

}
