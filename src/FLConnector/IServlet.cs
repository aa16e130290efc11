/*
 * Byte-level handler: a request gets a Response object to answer with, and an info gets no reply.
 */
using FLConnector.Message;

namespace FLConnector
{
    public interface IServlet
    {
        int getID();

        void onRequest(ushort dataType, byte[] requestBuf, Response response);

        void onInfo(ushort dataType, byte[] request);
    }

}
