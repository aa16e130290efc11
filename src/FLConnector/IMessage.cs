/*
 * Message contract: read the header, encode to bytes, decode a byte slice, and dump as text.
 */
namespace FLConnector
{
    public interface IMessage
    {
        Header getHeader();
        byte[] encode();
        void decode(byte[] data, int index, int count);
        string dump();
    }

}
