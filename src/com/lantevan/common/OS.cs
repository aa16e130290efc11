/*
 * Client platform codes 0–3, with Android as 0.
 */
using com.lantevan.common;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.common
{
  public enum OS
	{
		Android = 0,
			
		IOS = 1,
			
		PC = 2,
			
		MAC = 3
	}

}
