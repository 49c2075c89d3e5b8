namespace Shared.ProxyClient.XML
{
    /// <summary>
    /// A host (a browser the program runs in) that knows the proxy to use for a URL; set as
    /// ProxySettings.BrowserProxy, it is asked first under the system default settings.
    /// </summary>
    public interface IBrowserProxy
    {
        /// <summary>
        /// The proxy for the URL as "host:port", or null or empty for none known.
        /// </summary>
        string GetProxyForURLFromBrowser(string strUrl);
    }
}
