using System.Net;

namespace valsaVia.Utility
{
    public static class NetworkHelper
    {
        public static HttpWebRequest CreateHttpWebRequest(string url)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(url);

            // A null proxy sends the request directly and ignores the system or IE proxy settings.
            webRequest.Proxy = null;

            return webRequest;
        }

        public static WebClient CreateWebClient()
        {
            var webClient = new WebClient();

            //Do not use WebClient.DefaultWebProxy
            //Just ignore the proxy. Maybe this will caused not using 
            //a proxy preference we have set in the windows api or IE.

            webClient.Proxy = null;

            return webClient;
        }
    }

}
