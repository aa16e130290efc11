/*
 * Maps a Thrift message to a short index and its bytes, and back again through create.
 */
using Thrift.Protocol;

namespace FLConnector.ClientAPI
{
    public interface IGameMessageFactory
    {
        short getIndex(TBase msg);

        byte[] serialize(TBase msg);

        TBase create(int index, byte[] data);
    }
}
