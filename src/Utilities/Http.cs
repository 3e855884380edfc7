/*
 * Sends a form-encoded POST and returns the trimmed response body, or null on any failure.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace FFsplit.Utilities
{
    public static class Http
    {
        /// <summary>
        /// The URI and parameters are first written to the console. Parameters must already be
        /// URL-encoded; they are sent as ASCII bytes with a matching ContentLength. The body is
        /// written synchronously and only the response is awaited. Any exception is written to the
        /// console and gives null.
        /// </summary>
        public async static Task<String> Post(String uri, String parameters)
        {
            Console.WriteLine(uri + parameters);
            try
            {
                WebRequest webRequest = WebRequest.Create(uri);
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(parameters);
                webRequest.ContentLength = byteArray.Length;

                Stream postStream = webRequest.GetRequestStream();
                postStream.Write(byteArray, 0, byteArray.Length);
                postStream.Close();

                WebResponse webResponse = await webRequest.GetResponseAsync();

                if (webResponse != null)
                {
                    StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());
                    var data = streamReader.ReadToEnd().Trim();
                    return data;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            return null;
        }
    }
}
