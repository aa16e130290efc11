namespace com.lantevan.http
{
    /// <summary>
    /// The verb of an HTTP or Graph request.
    /// </summary>
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }
}
