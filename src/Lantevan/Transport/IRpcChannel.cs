/*
 * JSON RPC run as a Unity coroutine, with isDone and text exposing the call's state.
 */
using UnityEngine;

namespace Lantevan.Transport
{
	public interface IRpcChannel
	{
		Coroutine StartInvokeJSON(string service, string jsonContent);

		string text { get; }

		bool isDone { get; }
	}
}
