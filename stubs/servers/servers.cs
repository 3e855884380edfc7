// Stand-in for the outside servers FFsplit talks to, which these machines cannot reach:
//   the Twitch API (kraken)    ingests/, oauth2/authorize, oauth2/token, channel, streams/<channel>
//   Pastebin                   api/api_post.php, and the pastes it returns the address of
//   the update site            downloads/version, downloads/<version>/version, downloads/<version>/Setup.exe
//   the FFmpeg download site   downloads/ffmpeg/bin/version, downloads/ffmpeg/bin/ffmpeg.zip
// It answers on http://127.0.0.1:PORT/ under the same paths as the real servers, so the keys in
// FFsplit.exe.config become TwitchApiUrl=http://127.0.0.1:PORT/kraken/,
// PastebinUrl=http://127.0.0.1:PORT/api/api_post.php, UpdateUrl=http://127.0.0.1:PORT/downloads/,
// FFmpegUrl=http://127.0.0.1:PORT/downloads/ffmpeg/bin/.
//
//   mono servers.exe PORT [-release VERSION CHANNEL]... [-ffmpeg FILE]
//
// Its own data: a Twitch account "standin_channel" (stream key live_4242_standin, 42 viewers,
// live), three ingests on 127.0.0.1 (one of them unavailable). What it is given: the releases of
// the update site (-release, in this order; the version list is their lines, without a
// trailing newline; each changelog is made from the release), the ffmpeg.exe that the FFmpeg
// site hands out (-ffmpeg, default ffmpeg.exe beside this file; its version file is the first
// line that it prints for -version; ffmpeg.zip holds it as ffmpeg/bin/ffmpeg.exe), and the
// pastes posted to it (kept while it runs, at http://127.0.0.1:PORT/<id>).
// Setup.exe is this program's own file: run without arguments, as FFsplit runs Setup.exe, it
// only says that it stands in for the installer. Each request is written to stdout.

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;

namespace FFsplit.StandIn
{
    public static class Servers
    {
        const string Channel = "standin_channel";
        const string StreamKey = "live_4242_standin";
        const int Viewers = 42;

        static int _port;
        static readonly List<string[]> Releases = new List<string[]>();
        static string _ffmpeg;
        static string _ffmpegVersion;
        static byte[] _ffmpegZip;
        static readonly Dictionary<string, string> Pastes = new Dictionary<string, string>();
        static readonly HashSet<string> Codes = new HashSet<string>();
        static readonly HashSet<string> Tokens = new HashSet<string>();
        static readonly Random Rng = new Random();

        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Setup stand-in: this would install FFsplit; nothing was installed.");
                return 0;
            }
            _port = int.Parse(args[0]);
            _ffmpeg = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ffmpeg.exe");
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "-release" && i + 2 < args.Length) { Releases.Add(new[] { args[i + 1], args[i + 2] }); i += 2; }
                else if (args[i] == "-ffmpeg" && i + 1 < args.Length) _ffmpeg = args[++i];
            }

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + _port + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + _port + "/");
            while (true)
            {
                var context = listener.GetContext();
                try { Answer(context); }
                catch (Exception ex) { Console.WriteLine("  failed: " + ex.Message); }
                try { context.Response.Close(); } catch (Exception) { }
            }
        }

        static void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);
            var form = new NameValueCollection();
            if (request.HasEntityBody)
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    form = HttpUtility.ParseQueryString(reader.ReadToEnd());

            if (path.StartsWith("/kraken/")) Twitch(context, path.Substring(8), form);
            else if (path == "/api/api_post.php") Pastebin(context, form);
            else if (path.StartsWith("/downloads/ffmpeg/bin/")) FFmpeg(context, path.Substring(22));
            else if (path.StartsWith("/downloads/")) Updates(context, path.Substring(11));
            else if (Pastes.ContainsKey(path.Substring(1))) Send(context, 200, "text/plain", Pastes[path.Substring(1)]);
            else Send(context, 404, "text/plain", "Not found");
        }

        // Twitch API

        static void Twitch(HttpListenerContext context, string path, NameValueCollection form)
        {
            if (path == "ingests/")
            {
                Send(context, 200, "application/json", "{\"_links\":{\"self\":\"" + Base("kraken/ingests") + "\"},\"ingests\":[" +
                    Ingest(1, "Stand-in: 127.0.0.1 port 1935", 1.0, true, 1935) + "," +
                    Ingest(2, "Stand-in: 127.0.0.1 port 1936", 1.0, false, 1936) + "," +
                    Ingest(3, "Stand-in: unavailable", 0.0, false, 1937) + "]}");
            }
            else if (path == "oauth2/authorize")
            {
                // What the sign-in ends with: the redirect page, whose title carries the code.
                var query = context.Request.QueryString;
                if (string.IsNullOrEmpty(query["client_id"]) || query["response_type"] != "code")
                {
                    Send(context, 200, "text/html", "<html><head><title>error</title></head><body>invalid request</body></html>");
                    return;
                }
                var code = NewId(20);
                Codes.Add(code);
                Send(context, 200, "text/html", "<html><head><title>code=" + code + "</title></head><body>Signed in as " + Channel + ".</body></html>");
            }
            else if (path == "oauth2/token" && context.Request.HttpMethod == "POST")
            {
                var code = form["code"];
                if (form["grant_type"] != "authorization_code" || string.IsNullOrEmpty(form["client_id"]) || string.IsNullOrEmpty(form["client_secret"]))
                    Send(context, 400, "application/json", "{\"error\":\"Bad Request\",\"status\":400,\"message\":\"invalid request\"}");
                else if (code == null || !Codes.Remove(code))
                    Send(context, 400, "application/json", "{\"error\":\"Bad Request\",\"status\":400,\"message\":\"Invalid authorization code\"}");
                else
                {
                    var token = NewId(30);
                    Tokens.Add(token);
                    Send(context, 200, "application/json", "{\"access_token\":\"" + token + "\",\"refresh_token\":\"" + NewId(30) + "\",\"expires_in\":3600,\"scope\":[\"channel_read\"]}");
                }
            }
            else if (path == "channel")
            {
                var auth = context.Request.Headers["Authorization"] ?? "";
                if (!auth.StartsWith("OAuth ") || !Tokens.Contains(auth.Substring(6)))
                    Send(context, 401, "application/json", "{\"error\":\"Unauthorized\",\"status\":401,\"message\":\"Token invalid or missing required scope\"}");
                else
                    Send(context, 200, "application/json", "{\"_id\":4242,\"name\":\"" + Channel + "\",\"display_name\":\"Stand-in Channel\",\"stream_key\":\"" + StreamKey + "\",\"game\":null,\"delay\":0,\"mature\":false,\"_links\":{\"self\":\"" + Base("kraken/channels/" + Channel) + "\"}}");
            }
            else if (path.StartsWith("streams/"))
            {
                var name = path.Substring(8);
                var self = "\"_links\":{\"self\":\"" + Base("kraken/streams/" + name) + "\"}";
                if (name == Channel)
                    Send(context, 200, "application/json", "{" + self + ",\"stream\":{\"_id\":1,\"game\":\"Stand-in\",\"viewers\":" + Viewers + ",\"channel\":{\"_id\":4242,\"name\":\"" + Channel + "\"}}}");
                else
                    Send(context, 200, "application/json", "{" + self + ",\"stream\":null}");
            }
            else Send(context, 404, "application/json", "{\"error\":\"Not Found\",\"status\":404,\"message\":null}");
        }

        static string Ingest(int id, string name, double availability, bool isDefault, int port)
        {
            return "{\"_id\":" + id + ",\"name\":\"" + name + "\",\"availability\":" + availability.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) +
                ",\"default\":" + (isDefault ? "true" : "false") + ",\"url_template\":\"rtmp://127.0.0.1:" + port + "/app/{stream_key}\"}";
        }

        // Pastebin: answers with the paste's address, or with "Bad API request, ..." as Pastebin does.

        static void Pastebin(HttpListenerContext context, NameValueCollection form)
        {
            if (context.Request.HttpMethod != "POST")
                Send(context, 200, "text/plain", "Bad API request, use POST request, not GET");
            else if (string.IsNullOrEmpty(form["api_dev_key"]))
                Send(context, 200, "text/plain", "Bad API request, invalid api_dev_key");
            else if (form["api_option"] != "paste")
                Send(context, 200, "text/plain", "Bad API request, invalid api_option");
            else if (string.IsNullOrEmpty(form["api_paste_code"]))
                Send(context, 200, "text/plain", "Bad API request, api_paste_code was empty");
            else
            {
                var id = NewId(8);
                Pastes[id] = form["api_paste_code"];
                Send(context, 200, "text/plain", Base(id));
            }
        }

        // Update site

        static void Updates(HttpListenerContext context, string path)
        {
            if (path == "version")
            {
                Send(context, 200, "text/plain", string.Join("\n", Releases.Select(r => r[0] + " " + r[1])));
                return;
            }
            var parts = path.Split('/');
            var release = parts.Length == 2 ? Releases.FirstOrDefault(r => r[0] == parts[0]) : null;
            if (release == null)
                Send(context, 404, "text/plain", "Not found");
            else if (parts[1] == "version")
                Send(context, 200, "text/plain", "FFsplit " + release[0] + " (" + release[1] + ")\n- Release " + release[0] + " of the stand-in update site\n\t- channel: " + release[1]);
            else if (parts[1] == "Setup.exe")
                Send(context, 200, "application/octet-stream", File.ReadAllBytes(Assembly.GetExecutingAssembly().Location));
            else
                Send(context, 404, "text/plain", "Not found");
        }

        // FFmpeg download site

        static void FFmpeg(HttpListenerContext context, string path)
        {
            if (path == "version")
            {
                if (_ffmpegVersion == null)
                {
                    var p = Process.Start(new ProcessStartInfo(_ffmpeg, "-version") { UseShellExecute = false, RedirectStandardOutput = true });
                    _ffmpegVersion = p.StandardOutput.ReadToEnd().Split('\n')[0].Replace("\r", "");
                    p.WaitForExit();
                }
                Send(context, 200, "text/plain", _ffmpegVersion);
            }
            else if (path == "ffmpeg.zip")
            {
                if (_ffmpegZip == null)
                    using (var memory = new MemoryStream())
                    {
                        using (var zip = new ZipArchive(memory, ZipArchiveMode.Create, true))
                        using (var entry = zip.CreateEntry("ffmpeg/bin/ffmpeg.exe").Open())
                        {
                            var bytes = File.ReadAllBytes(_ffmpeg);
                            entry.Write(bytes, 0, bytes.Length);
                        }
                        _ffmpegZip = memory.ToArray();
                    }
                Send(context, 200, "application/zip", _ffmpegZip);
            }
            else Send(context, 404, "text/plain", "Not found");
        }

        static string Base(string path)
        {
            return "http://127.0.0.1:" + _port + "/" + path;
        }

        static string NewId(int length)
        {
            const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
            return new string(Enumerable.Range(0, length).Select(i => chars[Rng.Next(chars.Length)]).ToArray());
        }

        static void Send(HttpListenerContext context, int status, string type, string body)
        {
            Send(context, status, type, Encoding.UTF8.GetBytes(body));
        }

        static void Send(HttpListenerContext context, int status, string type, byte[] body)
        {
            var response = context.Response;
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength64 = body.Length;
            if (context.Request.HttpMethod != "HEAD")
                response.OutputStream.Write(body, 0, body.Length);
            Console.WriteLine("  " + status + ", " + body.Length + " bytes");
        }
    }
}
