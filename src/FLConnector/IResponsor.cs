/*
 * Transport contract beneath the connector: it sends raw bytes, reports connection state, and
 * passes received bytes to the processBuffer bound with bindRcvHandler.
 */
using System;
using FLConnector.ClientAPI;

namespace FLConnector
{
    /// <summary>
    /// The received data lies in buf, starting at offset and running for count bytes.
    /// </summary>
    public delegate void processBuffer(byte[] buf, int offset, int count);
    public interface IResponsor
    {
        void connect(string host, int port, Action<object> callback, object param);
        void connect(Action<object> callback, object param);

        void disconnect();

        void send(byte[] data);

        bool hasConnected();

        void bindRcvHandler(processBuffer handler);

        void regDisconnect(onDisconnect discCallback);

        ClientAPI.onDisconnect getDiscCallback();

        void setMonitor(IGameConnector connector);

    }
}
