/*
 * Thrift struct contract: Read and Write go through a TProtocol.
 */
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift.Protocol {
	public interface TBase
	{
		void Read(TProtocol tProtocol);

		void Write(TProtocol tProtocol);
		
	}
}
