/*
 * Maps relative paths onto a cache root under Unity's persistent data path and loads asset bundles
 * and binary files through coroutines. It keeps one 4-byte asset version per ResourceType under
 * the Package folder. It also stores a device GUID and social account IDs in a fixed external
 * folder. Loads are asynchronous, so results arrive through the onDone callbacks rather than as
 * return values.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class StorageManager
{
    /// <summary>
    /// Every relative-path method joins onto this with '/', and the Root setter can replace it.
    /// </summary>
    private static string _root = Application.persistentDataPath + "/Cache";
    private const string AssetVersionInfoDir = "Package";
    private static string GUID_PATH = "/sdcard/.com.lantevan.zombieonline";
    private static string FACEBOOK_IDS_PATH = "/sdcard/.com.lantevan.zombieonline";
    private static string GOOGLE_IDS_PATH = "/sdcard/.com.lantevan.zombieonline";
   
    /// <summary>
    /// Internal bundles come from streaming assets; external ones come from Root/Package, where
    /// SaveAssetBundle writes them.
    /// </summary>
    public static Coroutine LoadAssetBundle(string fileName, System.Action<AssetBundle> onDone, bool isInternal = true, System.Action<float> onProgress = null)
    {
        string path;

        if (isInternal)
        {
            path = Application.streamingAssetsPath + "/" + fileName;
        }
        else
        {
            path = _root + "/" + AssetVersionInfoDir + "/" + fileName;
        }

        if (!path.Contains("://"))
        {
            path = "file://" + path;
        }

        return AssetBundleManager.LoadAssetBundle(path, onDone, onProgress);
    }

    /// <summary>
    /// Returns true only if the directory already existed; false means it was just created, along
    /// with any missing parent folders.
    /// </summary>
    public static bool ExistOrCreateDirAbsolutely(string path)
    {
        if (Directory.Exists(path))
        {
            return true;
        }
        
        Directory.CreateDirectory(path);
        
        return false;
    }
    
    public static bool ExistOrCreateDir(string relativePath)
    {
        return ExistOrCreateDirAbsolutely (_root + "/" + relativePath);
    }
    
    public static bool ExistFile(string relativePath)
    {
        return File.Exists(_root + "/" + relativePath);
    }
    
    public static void WriteAllBytes(string relativePath, byte[] data)
    {
        File.WriteAllBytes(_root + "/" + relativePath, data);
    }

    public static string GetFullPath(string relativePath)
    {
        return _root + "/" + relativePath;
    }
    
    #region int to bytes and bytes to int
    /// <summary>
    /// Big-endian, so 258 becomes {0, 0, 1, 2}, which BytesToInt turns back into 258.
    /// </summary>
    private static byte[] IntToBytes(int value)
    {
        byte[] bytes = new byte[4];
        bytes[0] = (byte)((value>>24) & 0xFF);
        bytes[1] = (byte)((value>>16)&0xFF);
        bytes[2] = (byte)((value>>8)&0xFF);
        bytes[3] = (byte)(value & 0xFF);
        return bytes;
    }
    
    /// <summary>
    /// Reads the first four bytes big-endian, so {0, 0, 1, 2} gives 258; an array shorter than four
    /// bytes throws IndexOutOfRangeException.
    /// </summary>
    public static int BytesToInt(byte[] bytes)
    {
        return (bytes[0]<<24)|(bytes[1]<<16)|(bytes[2]<<8)|bytes[3];
    }
    #endregion
    
    #region replace the data in game with data on disk
    /// <summary>
    /// Changing Root redirects every later relative path, version file and external bundle load;
    /// files under the old root stay where they are.
    /// </summary>
    public static string Root
    {
        get
        {
            return _root;
        }
        
        set
        {
            _root = value;
        }
    }
    
    public static bool ExistOrCreateRoot()
    {
        return ExistOrCreateDirAbsolutely(_root);
    }
    
    /// <summary>
    /// The file name is "version" followed by type.ToString(), so each resource type keeps its own
    /// version.
    /// </summary>
    public static void SaveAssetsVersion(int version, ResourceType type)
    {
        ExistOrCreateDirAbsolutely(Root + "/" + AssetVersionInfoDir);
        File.WriteAllBytes(Root + "/" + AssetVersionInfoDir + "/version" + type.ToString(), IntToBytes(version));
    }
    
    /// <summary>
    /// The result is asynchronous: onDone gets 0 when the file is missing, unreadable or not
    /// exactly 4 bytes, so 0 stands for no recorded version.
    /// </summary>
    public static void LoadAssetsVersion(System.Action<int> onDone, ResourceType type)
    {
        LoadBinaryFile(Root + "/" + AssetVersionInfoDir + "/version" + type.ToString(), (binary) =>
                       {
            if (binary != null && binary.Length == 4)
            {
                onDone(StorageManager.BytesToInt(binary));
            }
            else
            {
                onDone(0);
            }
        });
    }
    
    /// <summary>
    /// fileName may contain subfolders: for "ui/main", Root/Package/ui is created before writing. A
    /// slash at index 0 leaves dirPath empty, so only Package itself is ensured.
    /// </summary>
    public static void SaveAssetBundle(byte[] binary, string fileName)
    {
        int index = fileName.LastIndexOf('/');
        string dirPath = string.Empty;
        
        if (index > 0)
        {
            dirPath = fileName.Substring(0, fileName.LastIndexOf('/'));
        }
        
        ExistOrCreateDirAbsolutely(Root + "/" + AssetVersionInfoDir + "/" + dirPath);
        File.WriteAllBytes(Root + "/" + AssetVersionInfoDir + "/" + fileName, binary);
    }
    
    #endregion

    #region loader binary file by WWW
    /// <summary>
    /// Runs the read on MainThreadRunner and returns its Coroutine; the data reaches the caller
    /// only through onDone.
    /// </summary>
    public static Coroutine LoadBinaryFile(string absPath, System.Action<byte[]> onDone)
    {
        return MainThreadRunner.RunCoroutine (RoutineLoadBinaryFile (absPath, onDone));
    }
    
    static IEnumerator RoutineLoadBinaryFile(string absPath, System.Action<byte[]> onDone)
    {
        if (!absPath.Contains ("://")) {
            absPath = "file://" + absPath;
        }
        
        WWW www = new WWW(absPath);
        yield return www;
        
        // A failed read answers null; onDone is called once, outside the try, so an exception it
        // throws itself does not call it a second time.
        byte[] bytes = null;
        try{
            if (string.IsNullOrEmpty (www.error))
            {
                bytes = www.bytes;
            }
        }catch(System.Exception e)
        {
            Debug.LogError(e);
        }
        www.Dispose();
        onDone(bytes);
    }
    
    #endregion

    #region interface about GUID

    /// <summary>
    /// Overwrites any existing guid file in GUID_PATH, creating the folder first.
    /// </summary>
    public static void SaveGuid (string guid)
    {
        Log.Error ("save guid");
        ExistOrCreateDirAbsolutely (GUID_PATH);
        File.WriteAllText (GUID_PATH + "/guid", guid);
    }

    /// <summary>
    /// True only when the guid file exists and holds non-empty text.
    /// </summary>
    public static bool HadGuidLocal ()
    {
        if (File.Exists(GUID_PATH + "/guid")) 
        {
            string guid = File.ReadAllText (GUID_PATH + "/guid");
			
            if (guid == null || guid.Equals (string.Empty)) 
            {
                return false;	
            }
        }
        else
        {	
            return false;
        }
        return true;
    }

    /// <summary>
    /// Creates and saves a new GUID on the first call so later calls return the same value; an
    /// existing empty file comes back as empty text.
    /// </summary>
    public static string LoadGuid ()
    {
        if (!File.Exists (GUID_PATH + "/guid")) 
        {
            SaveGuid(System.Guid.NewGuid ().ToString ());
        }
       
        return File.ReadAllText (GUID_PATH + "/guid");
    }
    #endregion

    #region facebook settings
    /// <summary>
    /// Appends id plus ';', so the file builds up a semicolon-separated list. The manager's current
    /// ID is taken from FB.UserId, not from id.
    /// </summary>
    public static void SaveFBID (string id)
    {
        FacebookManager.instance.facebookId = FB.UserId;
        ExistOrCreateDirAbsolutely (FACEBOOK_IDS_PATH);
        File.AppendAllText (FACEBOOK_IDS_PATH + "/facebookid", id + ";");
    }
    
    /// <summary>
    /// Returns the raw list text, including the trailing ';', or null if nothing was ever saved.
    /// </summary>
    public static string LoadFBId ()
    {
        if (!File.Exists (FACEBOOK_IDS_PATH + "/facebookid")) {
            return null;
        }
        return File.ReadAllText (FACEBOOK_IDS_PATH + "/facebookid");
    }
    #endregion

    #region google plus settings
    /// <summary>
    /// Works like SaveFBID: it appends id and ';', and sets GooglePlusManager.googleId from
    /// PlusPlugin.playerID.
    /// </summary>
    public static void SaveGoogleID (string id)
    {
        GooglePlusManager.googleId = PlusPlugin.playerID;
        ExistOrCreateDirAbsolutely (GOOGLE_IDS_PATH);
        File.AppendAllText (GOOGLE_IDS_PATH + "/googleid", id + ";");
    }
    
    public static string LoadGoogleId ()
    {
        if (!File.Exists (GOOGLE_IDS_PATH + "/googleid")) {
            return null;
        }
        return File.ReadAllText (GOOGLE_IDS_PATH + "/googleid");
    }
    #endregion
}
