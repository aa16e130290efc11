// Stand-in for the game's server connection (an FLConnector IClient): the server runs in process.
using System;
using System.Collections;
using FLConnector;
using FLConnector.ClientAPI;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

namespace GameServer
{
    /// <summary>
    /// Each message goes to bytes with the binary protocol and is read back before the server
    /// applies it; the reply takes the same way back and reaches its callback on the next frame.
    /// </summary>
    public class GameClient : IClient
    {
        private bool _connected;
        private uint _gameID;
        private uint _userID;
        private onDisconnect _discCallback;
        private static Replies _replies;

        public void connect(Action<object> callback, object status)
        {
            _connected = true;
            if (callback != null)
                Later(() => callback(status));
        }

        public void connect(string host, int port, Action<object> callback, object status)
        {
            connect(callback, status);
        }

        public void disconnect()
        {
            _connected = false;
        }

        public void stop()
        {
            _connected = false;
        }

        public void pauseAutoConnect()
        {
        }

        public void resumeAutoConnect()
        {
        }

        public void regDisconnect(onDisconnect discCallback)
        {
            _discCallback = discCallback;
        }

        public onDisconnect getDiscCallback()
        {
            return _discCallback;
        }

        public void regServlet(uint servletType, FLConnector.ClientAPI.IServlet servlet)
        {
        }

        public void unRegServlet(uint servletType)
        {
        }

        public void regOnLogout(onLogout callback)
        {
        }

        public void sendLogon(uint servletType, TBase logonData, onMessage callback, object status)
        {
            sendRequest(logonData, callback, status);
        }

        public void sendRequest(uint servletType, TBase request, onMessage callback, object status)
        {
            sendRequest(request, callback, status);
        }

        public void sendRequest(uint servletType, TBase request, onMessage callback, object status, int timeoutSec)
        {
            sendRequest(request, callback, status);
        }

        public void sendInfo(uint servletType, TBase info)
        {
            sendRequest(info, null, null);
        }

        public void sendInfo(TBase info)
        {
            sendRequest(info, null, null);
        }

        /// <summary>
        /// Not connected: nothing is sent and no reply comes.
        /// </summary>
        public void sendRequest(TBase request, onMessage callback, object status)
        {
            if (!_connected)
                return;
            TBase reply = Server.Handle(Carry(request));
            if (reply == null || callback == null)
                return;
            TBase received = Carry(reply);
            Later(() => callback(received, status));
        }

        public bool hasConnected()
        {
            return _connected;
        }

        public void setGameID(uint gameID)
        {
            _gameID = gameID;
        }

        public uint getGameID()
        {
            return _gameID;
        }

        public void setUserID(uint userID)
        {
            _userID = userID;
        }

        public uint getUserID()
        {
            return _userID;
        }

        public void setAutoConnectCallback(Action<object> callback, object status)
        {
        }

        public void regLogCallback(onLogger logcallback)
        {
        }

        /// <summary>
        /// Writes a message with the binary protocol and reads the bytes into a new message.
        /// </summary>
        static TBase Carry(TBase message)
        {
            TMemoryBuffer output = new TMemoryBuffer();
            message.Write(new TBinaryProtocol(output));
            TBase copy = (TBase)Activator.CreateInstance(message.GetType());
            copy.Read(new TBinaryProtocol(new TMemoryBuffer(output.GetBuffer())));
            return copy;
        }

        /// <summary>
        /// Runs the action on the next frame.
        /// </summary>
        public static void Later(Action action)
        {
            if (_replies == null)
            {
                GameObject go = new GameObject("GameServer");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _replies = go.AddComponent<Replies>();
            }
            _replies.StartCoroutine(NextFrame(action));
        }

        static IEnumerator NextFrame(Action action)
        {
            yield return null;
            action();
        }
    }

    /// <summary>
    /// The object whose coroutines deliver the replies.
    /// </summary>
    public class Replies : MonoBehaviour
    {
    }
}
