// Stand-in for the game's HTTP client to its version service: answers from the server stand-in.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Asks the version service which client and resource versions are current.
/// </summary>
public class HttpClient
{
    public const string CurrentVersion = "1.3.4";
    public const string ResourceVersion = "1_1";

    /// <summary>
    /// resourceVersion is "USA_Russia"; needUpdateForce is "1" when an older client must update.
    /// </summary>
    public class VersionResponse
    {
        public string version;
        public string resourceVersion;
        public bool needUpdate;
        public string needUpdateForce;
        public string notes;
        public string url;
    }

    /// <summary>
    /// The reply comes on the next frame.
    /// </summary>
    public static void CheckVersion(int checkCount, Action<VersionResponse> onDone)
    {
        VersionResponse response = new VersionResponse();
        response.version = CurrentVersion;
        response.resourceVersion = ResourceVersion;
        response.needUpdate = false;
        response.needUpdateForce = "0";
        response.notes = string.Empty;
        response.url = string.Empty;
        GameServer.GameClient.Later(() => onDone(response));
    }
}
