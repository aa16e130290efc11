/*
 * Process reads from iprot, writes to oprot, and returns a bool.
 */
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift {
	public interface TProcessor
	{
		bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
	}

}
