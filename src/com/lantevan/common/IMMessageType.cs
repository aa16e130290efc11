/*
 * Chat message kinds: common is 1 and topic is 2.
 */
using com.lantevan.common;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.common
{
  public enum IMMessageType
	{
		CommonMessage = 1,
			
		TopicMesage = 2
	}

}
