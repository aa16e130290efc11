/*
 * Routes a received Thrift message, together with an accompanying object, to its handling.
 */
using Thrift.Protocol;

namespace FLConnector.ClientAPI
{
    public interface IGameMessageCracker
    {
        void dispatch(TBase msg, object obj);
    }
}
