/*
 * On start, a coroutine fetches one bundle from a fixed URL and writes its raw bytes to a fixed
 * local path; File.WriteAllBytes replaces any file already there.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class AssetBundleControl : MonoBehaviour
{
    private string _assetName;
    private string _bundleURL = @"127.0.0.1:8080/site/Prefab_Boss0.unity3d";
    private string _localPath = @"Assets/DownLoadBundleTest/boss0.unity3d";
    
    private void Start()
    {
        StartCoroutine("DownloadAssetBundle");
    }

    IEnumerator DownloadAssetBundle()
    {

        using (WWW www = new WWW(_bundleURL))
        {
            yield return www;
            File.WriteAllBytes(_localPath, www.bytes);
        }
    }
}
