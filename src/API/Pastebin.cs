using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using FFsplit.Core;

namespace FFsplit.API
{
    static class Pastebin
    {
        private static string PostUrl => ConfigurationManager.AppSettings["PastebinUrl"] ?? "http://pastebin.com/api/api_post.php";
        private const string DevKey = "YOUR_PASTEBIN_DEV_KEY";

        public static string Upload(string input)
        {
            var response = string.Empty;

            var postvar = new NameValueCollection
            {
                {"api_dev_key", DevKey},
                {"api_option", "paste"},
                {"api_paste_code", input},
                {"api_paste_private", "1"},
                {"api_paste_name", "FFsplit Log - " + DateTime.Now},
                {"api_paste_expire_date", "N"}
            };

            try
            {
                using (var client = new WebClient())
                {
                    byte[] responsebytes = client.UploadValues(PostUrl, postvar);
                    response = Encoding.UTF8.GetString(responsebytes);
                    Uri uri;
                    if (Uri.TryCreate(response, UriKind.Absolute, out uri)) return uri.ToString();
                }
            }
            catch (Exception ex)
            {
                Log.Add("Pastebin Upload Failed", ex, Log.Type.Error);
            }

            return "Error:" + response;
        }
    }
}
