/*
 * Wraps the Twitch Kraken REST API through WebClient for the OAuth code flow, the ingest server
 * list, channel details and viewer counts. All state is static and shared: NewCode fills
 * SecurityCode, NewToken trades it for _token, and Get and GetAsync attach _token to authenticated
 * requests. NewChannelInfo caches the channel that StreamKey and ChannelName read. So the calls
 * must run in the order NewCode, NewToken, NewChannelInfo before those two properties return
 * anything but empty strings. Failures are logged and reported through return values: null, "FAIL"
 * or -1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using FFsplit.Classes;
using FFsplit.Forms;
using FFsplit.Objects;
using FFsplit.Utilities;

namespace FFsplit.API
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    static class TwitchApi
    {
        #region String Constants

        private const string ClientId = "YOUR_CLIENT_ID";
        private const string ClientSecret = "YOUR_CLIENT_SECRET";
        private const string RedirectUrl = "http://www.auth-site.example/Auth.php";
        /// <summary>
        /// NewCode appends this to the oauth2 endpoint to request an authorization code limited to
        /// the channel_read scope.
        /// </summary>
        private static readonly string CodeUrl = string.Format("authorize?response_type=code&client_id={0}&redirect_uri={1}&scope=channel_read", ClientId, RedirectUrl);
        private const string BaseUrl = "https://api.twitch.tv/kraken/";
        private const string Oauth = "oauth2/";
        private const string Channel = "channel";

        private static readonly JavaScriptSerializer Jss = new JavaScriptSerializer();
        #endregion String Constants

        private static string _tokenPost;
        /// <summary>
        /// An empty token means not yet authorized, and Get and GetAsync then return null for
        /// authenticated requests instead of calling the server.
        /// </summary>
        private static string _token = "";
        /// <summary>
        /// NewCode writes this from the dialog, and NewToken sends it as the code field.
        /// </summary>
        public static string SecurityCode = "";

        /// <summary>
        /// NewChannelInfo replaces this with each successful deserialization, so it stays null
        /// until that first succeeds.
        /// </summary>
        private static ChannelObject _channelInfo;

        public static string StreamKey
        {
            // Callers get an empty string rather than null while no channel is cached.
            get { return _channelInfo != null ? _channelInfo.stream_key : ""; }
        }

        public static string ChannelName
        {
            get { return _channelInfo != null ? _channelInfo.name : ""; }
        }

        /// <summary>
        /// Reading this property has side effects: it opens the authorization page through Url.Open
        /// and blocks on a modal dialog. Cancel returns null and leaves SecurityCode unchanged.
        /// </summary>
        public static string NewCode
        {
            get
            {
                Url.Open("https://api.twitch.tv/kraken/oauth2/" + CodeUrl);

                var db = new DialogBox("Twitch Authorize", "Enter the authorization code.\n\n\n\n", MessageBoxButtons.OKCancel, false, true, 0);
                if (db.ShowDialog(Global.Main) == DialogResult.OK)
                {
                    TwitchApi.SecurityCode = db.UserText;
                    return db.UserText;
                }
                return null;
            }
        }

        /// <summary>
        /// Runs synchronously without authorization. Only ingests whose availability equals exactly
        /// 1 are kept, and each url_template is cut at its first '{', so "prefix/{key}" becomes
        /// "prefix/". A response with no ingests gives an empty list, while any exception is logged
        /// and gives null.
        /// </summary>
        public static List<ServiceServer> GetIngest(bool sort = false)
        {
            var url = new Uri(BaseUrl + "ingests/");
            try
            {
                var result = Get(url, false);
                var il = Jss.Deserialize<IngestObjectList>(result);
                var ss = new List<ServiceServer>();
                Console.WriteLine(il);
                if (il != null && il.ingests != null)
                {
                    ss.AddRange(il.ingests.Where(ingest => ingest.availability == 1)
                        .Select(ingest => new ServiceServer(ingest.name, ingest.url_template.Split('{')[0])));
                }
                // OrderBy is stable, so servers with equal names keep the order the API gave.
                if (sort)
                {
                    ss = ss.OrderBy(o => o.Name).ToList();
                }

                return ss;
            }
            catch (Exception e)
            {
                Log.Add($"Error\n{e}", Log.Type.Error);
            }
            return null;
        }

        /// <summary>
        /// Same filtering and sorting as GetIngest, but it awaits GetAsync so the caller's thread
        /// is not blocked.
        /// </summary>
        public static async Task<List<ServiceServer>> GetIngestAsync(bool sort = false)
        {
            var url = new Uri(BaseUrl + "ingests/");
            try
            {

                var result = await GetAsync(url, false);
                var il = Jss.Deserialize<IngestObjectList>(result);
                var ss = new List<ServiceServer>();
                Console.WriteLine(il);
                if (il != null && il.ingests != null)
                {
                    ss.AddRange(il.ingests.Where(ingest => ingest.availability == 1)
                        .Select(ingest => new ServiceServer(ingest.name, ingest.url_template.Split('{')[0])));
                }
                if (sort)
                {
                    ss = ss.OrderBy(o => o.Name).ToList();
                }

                return ss;
            }
            catch (Exception e)
            {
                Log.Add($"Error\n{e}", Log.Type.Error);
            }
            return null;
        }

        /// <summary>
        /// Needs a token from NewToken. If the request or deserialization throws, the error is
        /// logged, null is returned, and the previously cached channel is kept.
        /// </summary>
        public static async Task<ChannelObject> NewChannelInfo()
        {
            var url = new Uri(BaseUrl + Channel);
            try
            {
                var newChan = Jss.Deserialize<ChannelObject>(await GetAsync(url));
                _channelInfo = newChan;

                return _channelInfo;
            }
            catch (Exception e)
            {
                Log.Add("Exception when trying to retrieve channel information", e, Log.Type.Error);
                return null;
            }
        }

        /// <summary>
        /// Must follow NewCode, since SecurityCode goes into the form body. On success _token is
        /// replaced. On any exception the user sees a modal error, _token is left as it was, and
        /// the string "FAIL" is returned instead of a token.
        /// </summary>
        public static async Task<string> NewToken()
        {
            _tokenPost = $"client_id={ClientId}&client_secret={ClientSecret}&grant_type=authorization_code&redirect_uri={RedirectUrl}&code={SecurityCode}";

            try
            {
                var newToken = Jss.Deserialize<TokenObject>(await Http.Post("https://api.twitch.tv/kraken/oauth2/token", _tokenPost)).access_token;

                _token = newToken;

                return _token;
            }
            catch (Exception e)
            {
                Log.Add("Error", e, Log.Type.Error);
                var error = new DialogBox("Error!", string.Format("Security Code incorrect!\n{0}", e.Message), MessageBoxButtons.OK, false, false, 0);
                error.ShowDialog(Global.Main);
                return "FAIL";
            }
        }

        /// <summary>
        /// Uses its own WebClient with no Accept or Authorization header. It returns 0 when the
        /// response has no stream object and -1 on any exception, so callers can tell an error from
        /// zero viewers.
        /// </summary>
        public static async Task<int> Viewers(string channel)
        {
            var url = new Uri("https://api.twitch.tv/kraken/streams/" + channel);

            try
            {
                var wc = new WebClient();
                var result = await wc.DownloadStringTaskAsync(url);
                var json = result;
                Console.WriteLine(json);
                var defChan = Jss.Deserialize<ChannelsObject>(json);
                return defChan.stream != null ? defChan.stream.viewers : 0;
            }
            catch (Exception e)
            {
                Log.Add("Exception when trying to retrieve channel information", e, Log.Type.Error);
                return -1;
            }
        }

        /// <summary>
        /// The auth flag defaults to true. The response body is echoed to the console before it is
        /// returned.
        /// </summary>
        private static async Task<string> GetAsync(Uri url, bool auth = true)
        {
            var wc = new WebClient();

            wc.Headers.Add("Accept: application / vnd.twitchtv.v2 + json"); //Requests version 2 of Twitch's API
            if (auth)
            {
                wc.Headers.Add("Authorization: OAuth " + _token);
                if (_token == "")
                {
                    Log.Add("No Security Token", Log.Type.Error);
                    return null;
                }
            }


            var result = await wc.DownloadStringTaskAsync(url);

            var json = result;
            Console.WriteLine(json);
            return json;
        }

        /// <summary>
        /// Blocking twin of GetAsync with the same header and token handling, but it does not echo
        /// the response.
        /// </summary>
        private static string Get(Uri url, bool auth = true)
        {
            var wc = new WebClient();

            wc.Headers.Add("Accept: application / vnd.twitchtv.v2 + json"); //Requests version 2 of Twitch's API
            if (auth)
            {
                wc.Headers.Add("Authorization: OAuth " + _token);
                if (_token == "")
                {
                    Log.Add("No Security Token", Log.Type.Error);
                    return null;
                }
            }


            var result = wc.DownloadString(url);

            var json = result;

            return json;
        }
    }
}
