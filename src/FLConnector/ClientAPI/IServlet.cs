/*
 * Thrift-level handler: onRequest returns the reply message, and onInfo returns nothing.
 */
namespace FLConnector.ClientAPI
{
    public interface IServlet
    {
        int getID();

        Thrift.Protocol.TBase onRequest(Thrift.Protocol.TBase request);

        void onInfo(Thrift.Protocol.TBase info);
    }
}
