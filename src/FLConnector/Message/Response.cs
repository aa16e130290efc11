namespace FLConnector.Message
{
    /// <summary>
    /// Reply handle a byte-level servlet answers a request through; nothing reads its parts.
    /// </summary>
    public class Response
    {
    }
}
