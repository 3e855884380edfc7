/*
 * Runs an OAuth 2.0 authorization-code flow for Twitch and YouTube inside an embedded browser
 * window. CreateCodeForm opens the authorization page and polls until the DocumentCompleted
 * handler pulls a code or a denial out of the page, or until the user closes the window.
 * ExchangeAuthCode then posts that code to the token endpoint and returns a SecurityToken. The two
 * steps share static fields, so only one authorization can be in progress at a time, and the
 * caller passes the code from the first call into the second. Failures come back as ErrorType
 * values that ShowErrorDialog turns into a logged message and a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using FFsplit.API;
using FFsplit.Core;
using FFsplit.Forms;
using Newtonsoft.Json;

namespace FFsplit.Utilities
{
    public static class OAuth
    {
        /// <summary>
        /// Filled once by the static constructor with one entry per ServiceType, Twitch first and
        /// then YouTube.
        /// </summary>
        public static readonly List<OAuthData> Services = new List<OAuthData>();

        /// <summary>
        /// Written by AuthGrabCode and polled by CreateCodeForm; empty means still waiting, and the
        /// literal "denied" means the user refused.
        /// </summary>
        private static string _authCode;

        /// <summary>
        /// Tells AuthGrabCode which page-title convention to parse for the current flow.
        /// </summary>
        private static ServiceType _service;

        static OAuth()
        {
            Services.Add(new OAuthData(ServiceType.Twitch,
                                       "TWITCH_CLIENT_ID_PLACEHOLDER",
                                       "TWITCH_CLIENT_SECRET_PLACEHOLDER",
                                       "http://www.auth-redirect.example/Auth2.php",
                                       Twitch.APIUrl + "oauth2/authorize?",
                                       Twitch.APIUrl + "oauth2/token?",
                                       "channel_read"));

            // With the out-of-band redirect the result stays on Google's own page, which
            // AuthGrabCode inspects instead of a redirect target.
            Services.Add(new OAuthData(ServiceType.Youtube,
                                       "YOUTUBE_CLIENT_ID_PLACEHOLDER",
                                       "YOUTUBE_CLIENT_SECRET_PLACEHOLDER",
                                       "urn:ietf:wg:oauth:2.0:oob",
                                       "https://accounts.google.com/o/oauth2/auth?",
                                       "https://accounts.google.com/o/oauth2/token?",
                                       "https://www.googleapis.com/auth/youtube"));
        }

        public enum ServiceType
        {
            Twitch,
            Youtube
        }

        public enum ErrorType
        {
            Succes,
            AuthDataInvalid,
            NoSecurityCode,
            NoToken,
            UserCancel,
            UserDenied,
            HttpError,
            InvalidJson,
            BrowsingError
        }

        /// <summary>
        /// Succes, and any value without a case, leaves msg empty, so the log line carries no text
        /// and the dialog shows the fallback message.
        /// </summary>
        public static void ShowErrorDialog(ErrorType errortype)
        {
            string msg = string.Empty;

            switch (errortype)
            {
                case ErrorType.AuthDataInvalid:
                    msg = "Authentication Data is invalid. Go yell at Jordan";
                    break;
                case ErrorType.NoToken:
                    msg = "Error while exchanging Authentication Token. Is the API down ?";
                    break;
                case ErrorType.UserCancel:
                    msg = "User cancelled out.";
                    break;
                case ErrorType.UserDenied:
                    msg = "User denied authentication.";
                    break;
                case ErrorType.HttpError:
                    msg = "Http error. Check your internet connection.";
                    break;
                case ErrorType.InvalidJson:
                    msg = "Failed to parse data. The API is sending nonsense.";
                    break;
                case ErrorType.NoSecurityCode:
                    msg = "Somehow we have no security code... that's impossible! Yell at Jordan";
                    break;
                case ErrorType.BrowsingError:
                    msg = "Issue with creating authentication form. Did you remove Internet Explorer?";
                    break;
            }

            Log.Add($"OAuth Error: {msg}", Log.Type.Default);

            if (string.IsNullOrEmpty(msg))
                msg = "We have somehow managed to escape an enum, this is some magical shit!";

            DialogBox d = new DialogBox("Error", msg, MessageBoxButtons.OK, false, false);
            d.ShowDialog(Global.Main);
        }

        public static async Task<Tuple<ErrorType, string>> CreateCodeForm(OAuthData requestData)
        {
            // Invalid service data is reported before any shared state is touched or any window is
            // opened.
            if (!requestData.Valid)
                return Tuple.Create(ErrorType.AuthDataInvalid, "");

            // Resetting the shared code first keeps a value from an earlier run from ending this
            // wait at once.
            _authCode = string.Empty;
            _service = requestData.ServiceName;

            try
            {
                var form = new Form
                {
                    Size = new System.Drawing.Size(800, 600),
                    TopMost = true,
                    StartPosition = FormStartPosition.CenterScreen,
                    Icon = Global.Icon
                };

                var browser = new WebBrowser
                {
                    Url = new Uri(RequestCode(requestData)),
                    ScriptErrorsSuppressed = true
                };

                // Every finished page load goes through AuthGrabCode, including the redirects
                // after the user signs in.
                browser.DocumentCompleted += AuthGrabCode;
                form.Controls.Add(browser);
                browser.Dock = DockStyle.Fill;

                form.Show(Global.Main);

                // Polls once a second without blocking the UI thread; a null code, as when no
                // input element is found, also keeps the wait going.
                while (string.IsNullOrEmpty(_authCode) && !form.IsDisposed)
                    await Task.Delay(1000);

                // A modeless form is disposed when the user closes it, so disposal here means the
                // window was closed before a code arrived.
                if (form.IsDisposed)
                    return Tuple.Create(ErrorType.UserCancel, "");

                form.Close();
                form.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure while building the form or browser, or while building the request
                // URL, is returned with its message.
                return Tuple.Create(ErrorType.BrowsingError, ex.Message);
            }

            // The sentinel "denied" maps to UserDenied; any other code is returned as success for
            // ExchangeAuthCode.
            return _authCode == "denied" ? Tuple.Create(ErrorType.UserDenied, "") : Tuple.Create(ErrorType.Succes, _authCode);
        }

        private static void AuthGrabCode(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var browser = (WebBrowser)sender;

            if (browser.Document == null)
                return;

            Console.WriteLine(browser.Url.ToString());

            // The title is lower-cased only for matching; Twitch codes are cut from the unmodified
            // title, so their case is kept.
            string docTitle = browser.DocumentTitle.ToLower();

            switch (_service)
            {
                case ServiceType.Youtube:
                    if (docTitle.IndexOf("success code=", StringComparison.Ordinal) > -1)
                    {
                        // The code is the value of the page's first input element, or null if
                        // there is none.
                        _authCode = browser.Document.GetElementsByTagName("input").OfType<HtmlElement>().Select(x => x.GetAttribute("value")).FirstOrDefault();
                        break;
                    }

                    if (docTitle.IndexOf("denied error=", StringComparison.Ordinal) > -1)
                        _authCode = "denied";
                    break;
                case ServiceType.Twitch:
                    if (docTitle.StartsWith("code="))
                    {
                        // Drops the five-character "code=" prefix, e.g. the title "code=Ab12"
                        // gives "Ab12".
                        _authCode = browser.DocumentTitle.Remove(0, 5);
                        break;
                    }

                    // Only a title of exactly "error" counts as a denial; any other title leaves
                    // the wait running.
                    if (docTitle == "error")
                        _authCode = "denied";
                    break;
            }
        }

        public static async Task<Tuple<ErrorType, SecurityToken>> ExchangeAuthCode(string authcode, OAuthData oauthdata)
        {
            var token = new SecurityToken();

            if (!oauthdata.Valid)
                return Tuple.Create(ErrorType.AuthDataInvalid, token);
            
            // The form-encoded body from RequestToken goes to the service's token endpoint; a null
            // reply is treated as an HTTP failure.
            string json = await Http.Post(oauthdata.TokenURL, RequestToken(oauthdata, authcode));

            if (json == null)
                return Tuple.Create(ErrorType.HttpError, token);

            var newToken = JsonConvert.DeserializeObject<SecurityToken>(json);

            // A reply that lacks access_token, such as an error object, is reported as
            // InvalidJson; the empty token is returned on every failure.
            if (newToken.access_token == null)
                return Tuple.Create(ErrorType.InvalidJson, token);

            // expires_in is turned from a lifetime in seconds into an absolute local expiry time
            // in ticks, e.g. 3600 becomes now plus one hour as DateTime ticks.
            newToken.expires_in = DateTime.Now.AddSeconds(newToken.expires_in).Ticks;
            
            return Tuple.Create(ErrorType.Succes, newToken);
        }

        /// <summary>
        /// Builds the authorization URL for either service by appending the query to RequestURL,
        /// which already ends in "?"; values are inserted as they stand.
        /// </summary>
        private static string RequestCode(OAuthData requestData)
        {
            if (!requestData.Valid)
                return null;

            string[] TwitchRequest =
            {
                $"client_id={requestData.ClientID}",
                $"redirect_uri={requestData.RedirectURL}",
                $"scope={requestData.Scope}",
                $"response_type=code"
            };

            return requestData.RequestURL + string.Join("&", TwitchRequest);
        }

        /// <summary>
        /// Form body for exchanging a code at TokenURL; redirect_uri repeats the value used in the
        /// authorization request.
        /// </summary>
        private static string RequestToken(OAuthData requestData, string authcode)
        {
            if (!requestData.Valid)
                return null;

            string[] Args =
            {
                $"code={authcode}",
                $"client_id={requestData.ClientID}",
                $"client_secret={requestData.ClientSecret}",
                $"redirect_uri={requestData.RedirectURL}",
                $"grant_type=authorization_code"
            };

            return string.Join("&", Args);
        }
        
        /// <summary>
        /// Builds form arguments for refreshing a token with its refresh_token.
        /// </summary>
        private static string RequestRefresh(OAuthData oauthdata, SecurityToken token)
        {
            if (!oauthdata.Valid)
                return null;

            string[] Args =
            {
                $"client_id={oauthdata.ClientID}",
                $"client_secret={oauthdata.ClientSecret}",
                $"refresh_token={token.refresh_token}",
                $"response_type=refresh_token"
            };

            return string.Join("&", Args);
        }

        /// <summary>
        /// Immutable client settings for one service; Valid is fixed at construction and checked by
        /// every method that takes an OAuthData before it is used.
        /// </summary>
        public class OAuthData
        {
            public readonly string ClientID;
            public readonly string ClientSecret;
            public readonly string RedirectURL;
            public readonly string RequestURL;
            public readonly string TokenURL;
            public readonly string Scope;

            public readonly ServiceType ServiceName;
            public readonly bool Valid;

            public OAuthData(ServiceType serviceName, string clientID, string clientSecret, string redirectUrl, string requestUrl, string tokenURL, string scope)
            {
                Valid = true;
                ServiceName = serviceName;
                ClientID = clientID;
                ClientSecret = clientSecret;
                RedirectURL = redirectUrl;
                RequestURL = requestUrl;
                Scope = scope;
                TokenURL = tokenURL;

                // Valid is false if any field other than TokenURL is null or empty.
                if (string.IsNullOrEmpty(clientID) || string.IsNullOrEmpty(clientSecret) || string.IsNullOrEmpty(redirectUrl) || string.IsNullOrEmpty(requestUrl) || string.IsNullOrEmpty(scope))
                    Valid = false;
            }
        }
    }
}
