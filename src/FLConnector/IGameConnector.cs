/*
 * Byte-level connector contract. Each payload is a raw byte array tagged with a ushort dataType
 * and sent to a uint servletType. Logon and request replies come back through the onLogon and
 * onRequest delegates. Logout status goes to the onLogout callback registered with regOnLogout.
 */
using System;
using FLConnector.ClientAPI;
using FLConnector.Message;

namespace FLConnector
{
     public delegate void onLogon(byte sessionStatus, ushort dataType, byte[] logonReplyData);
     /// <summary>
     /// Reply delegate: receives the data type and the raw reply bytes.
     /// </summary>
     public delegate void onRequest(ushort dataType, byte[] reply);
     public delegate void onLogout(byte sessionStatus, uint returnCode);

    public interface IGameConnector
    {
        void connect(Action<object> conCallback, object param);

        void connect(string host, int port, Action<object> conCallback, object param);

        void disconnect();
        
        void regDisconnect(ClientAPI.onDisconnect discCallback);

        ClientAPI.onDisconnect getDiscCallback();

        void regServlet(uint servletType, IServlet servlet);

        void unRegServlet(uint servletType);

        void regOnLogout(onLogout callback);

        void sendLogon(uint servletType, ushort dataType, byte[] logonData, onLogon logonCallback);

        void sendRequest(uint servletType, ushort dataType, byte[] requestData, onRequest callBack);

        /// <summary>
        /// Same as the overload above, with a timeout given in seconds.
        /// </summary>
        void sendRequest(uint servletType, ushort dataType, byte[] requestData, onRequest callBack, int timeoutSec);

        void sendInfo(uint servletType, ushort dataType, byte[] infoData);

        bool hasConnected();

        void onClose();
    }
}
