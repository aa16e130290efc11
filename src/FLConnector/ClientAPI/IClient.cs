/*
 * Client contract for Thrift messaging. It covers connecting and disconnecting, pausing and
 * resuming auto-reconnect, registering servlets keyed by a uint type, and sending logon, request
 * and info messages. Logon and request sends take an onMessage callback and a status object, while
 * info sends take neither. Game and user IDs are kept through paired setters and getters.
 */
using System;
using Thrift.Protocol;

namespace FLConnector.ClientAPI
{
    public delegate void onMessage(TBase message, object status);
    public delegate void onDisconnect();
    public delegate void onLogger(string tag, string message);
    public interface IClient
    {
        void connect(Action<object> callback, object status);

        void connect(String host, int port, Action<object> callback, object status);

        void disconnect();

        void stop();

        void pauseAutoConnect();

        void resumeAutoConnect();

        void regDisconnect(onDisconnect discCallback);

        onDisconnect getDiscCallback();

        void regServlet(uint servletType, IServlet servlet);

        void unRegServlet(uint servletType);

        void regOnLogout(onLogout callback);

        void sendLogon(uint servletType, TBase logonData, onMessage callback, object status);

        void sendRequest(uint servletType, TBase request, onMessage callback, object status);

        /// <summary>
        /// Same as the overload above, with an added timeout given in seconds.
        /// </summary>
        void sendRequest(uint servletType, TBase request, onMessage callback, object status, int timeoutSec);

        void sendInfo(uint servletType, TBase info);

        /// <summary>
        /// Overloads without a servlet type, for requests and infos.
        /// </summary>
        void sendRequest(TBase request, onMessage callback, object status);

        void sendInfo(TBase info);

        bool hasConnected();

        void setGameID(uint gameID);

        uint getGameID();

        void setUserID(uint userID);

        uint getUserID();

        void setAutoConnectCallback(Action<object> callback, object status);

        void regLogCallback(onLogger logcallback);
    }

}
