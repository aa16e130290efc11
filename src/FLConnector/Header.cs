namespace FLConnector
{
    /// <summary>
    /// Header of a connector message, as IMessage.getHeader returns it; nothing reads its parts.
    /// </summary>
    public class Header
    {
    }
}
