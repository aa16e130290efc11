/// <summary>
/// Logon type.
/// </summary>
public enum LogonType 
{
    /// <summary>
    /// Name is spelled guset; its ordinal 0 is the default login type.
    /// </summary>
    guset,    // Guest logon.
    facebook, // Facebook.
	google    // Google.
}
