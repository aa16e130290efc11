/*
 * Frame kinds as ushort values 0–8 in declaration order, so inserting a member shifts every later
 * value.
 */
namespace FLConnector
{
    public enum MessageType : ushort
    {
        HEART_BEAT,
        TEST_REQUEST,
        LOGON,
        LOGON_REPLY,
        LOGOUT,
        LOGOUT_REPLY,
        REQUEST,
        RESPONSE,
        INFO
    }
    
}
