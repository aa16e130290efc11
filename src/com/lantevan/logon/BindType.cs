/*
 * Account binding kinds: Facebook is 0 and GooglePlus is 1.
 */
using com.lantevan.logon;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  public enum BindType
	{
		Facebook = 0,
			
		GooglePlus = 1
	}

}
