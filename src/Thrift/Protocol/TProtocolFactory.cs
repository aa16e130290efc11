/*
 * Builds a TProtocol on top of the given TTransport.
 */
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift.Protocol {
	public interface TProtocolFactory
	{
		TProtocol GetProtocol(TTransport trans);
	}
}
