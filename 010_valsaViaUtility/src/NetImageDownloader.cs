/*
 * Fetches a URL over HTTP and, when the response is an image, copies its whole body into memory.
 */
using System;
using System.IO;
using System.Net;

namespace valsaVia.Utility  
{
    public static class NetImageDownloader
    {  
        /// <summary>
        /// Returns true only for status 200, 301 or 302 with a Content-Type that begins with
        /// "image" in any case. A false result always leaves outputStream null. That covers blank
        /// URIs and any exception from GetResponse, including error statuses that HttpWebRequest
        /// reports as WebException. On success the stream position sits at the end of the data, so
        /// a reader must rewind it first.
        /// </summary>
        public static bool DownloadImage(string uri, out MemoryStream outputStream)
        {
            var finished = false;
            
            outputStream = null;

            if (string.IsNullOrWhiteSpace(uri))
            {
                return false;
            }

            var  webRequest = NetworkHelper.CreateHttpWebRequest(uri);

            HttpWebResponse response = null;
            
            try
            {
                response = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (Exception)
            {
                return false;
            }

            using (response)
            {
                if ((response.StatusCode == HttpStatusCode.OK ||
                   response.StatusCode == HttpStatusCode.MovedPermanently ||
                   response.StatusCode == HttpStatusCode.Found) &&
                   response.ContentType.StartsWith("image", StringComparison.OrdinalIgnoreCase))
                {
                    outputStream = new MemoryStream();

                    var buffer = new byte[16 * 1024];

                    using (Stream responseStream = response.GetResponseStream())
                    {
                        int read;

                        do
                        {
                            // Reads in 16 KB chunks until Read returns 0; writing that last
                            // zero-length chunk adds nothing.
                            read = responseStream.Read(buffer, 0, buffer.Length);

                            outputStream.Write(buffer, 0, read);

                        } while (read != 0);
                    }

                    finished = true;
                }
            }
             
            return finished;
        }
    }
}
