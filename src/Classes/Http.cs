/*
 * Sends a form-encoded POST and returns the reply body trimmed, or null if no response object
 * comes back.
 */
using System.Threading.Tasks;

namespace FFsplit.Classes
{
    public static class Http
    {
        public static async Task<string> Post(string uri, string parameters)
        {
            System.Net.WebRequest req = System.Net.WebRequest.Create(uri);
            req.ContentType = "application/x-www-form-urlencoded";
            req.Method = "POST";
            // ASCII encoding replaces any non-ASCII character with '?'.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(parameters);
            req.ContentLength = bytes.Length;
            // The body is written synchronously; only the wait for the response is asynchronous.
            System.IO.Stream os = req.GetRequestStream();
            os.Write(bytes, 0, bytes.Length);
            os.Close();

            var resp = await req.GetResponseAsync();
            if (resp == null)
            {
                return null;
            }
            return new System.IO.StreamReader(resp.GetResponseStream()).ReadToEnd().Trim();
        }
    }
}
