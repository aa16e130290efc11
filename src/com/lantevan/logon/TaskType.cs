/*
 * Task goal kinds coded 1–4, separate from the global TaskType enum.
 */
using com.lantevan.logon;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.logon
{
  public enum TaskType
	{
		Kill = 1,
			
		CostValue = 2,
			
		GetResource = 3,
			
		CompleteMission = 4
	}

}
