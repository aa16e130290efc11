/*
 * Thrift message kinds: Call 1, Reply 2, Exception 3, Oneway 4.
 */
using System;

using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift.Protocol{
	#region TMessageType

	public enum TMessageType
	{
		Call = 1,
		Reply = 2,
		Exception = 3,
		Oneway = 4
	};

	#endregion
}
