/*
 * Holds server lists for several streaming services and turns a ServiceProfile into either a local
 * recording path or a publish URL. The profile's Service string picks the branch: BuildFilepath
 * handles only "Local Recording", and BuildUrl handles everything else, either matching the
 * profile's Server against a built-in list by name or, for an unrecognised service, using Server
 * itself as the URL. IsTwitchMobileCompatible checks an EncodeProfile on its own and reports each
 * failing setting as a flag.
 */
using FFsplit.Utilities;
using System;
using System.Collections.Generic;
using System.Management;
using System.Net.NetworkInformation;

namespace FFsplit.Core
{
    public enum StreamServiceType
    {
        Twitch,
        Justin,
        Hashd,
        Vaughnlive,
        Ustream,
        YouTube,
        GamersLive,
        Custom
    }

    /// <summary>
    /// A named service with its type; Servers stays null when the two-argument constructor is used.
    /// </summary>
    class StreamService
    {
        public readonly String Name;
        public readonly StreamServiceType Type;
        public readonly List<ServiceServer> Servers;

        /// <summary>
        /// Each set bit marks a setting that failed its check in IsTwitchMobileCompatible; None
        /// means every check passed.
        /// </summary>
        [Flags]
        public enum TwitchCompatibilityFlags
        {
            None = 0,
            CBR = (1 << 0),
            AAC_160 = (1 << 1),
            MP3_128 = (1 << 2),
            KeyframeInterval = (1 << 3),
        }

        public StreamService(String name, StreamServiceType type)
        {
            this.Name = name;
            this.Type = type;
        }

        public StreamService(String name, StreamServiceType type, List<ServiceServer> servers)
        {
            this.Name = name;
            this.Type = type;
            this.Servers = servers;
        }

        public override String ToString() { return this.Name; }

        // Twitch

        public static List<ServiceServer> CachedTwitchServers;
        public static List<ServiceServer> TwitchServers
        {
            get
            {
                // When CachedTwitchServers is null, a new built-in list is created on every read
                // and not stored, so changes to a returned list do not persist.
                if (CachedTwitchServers != null) return CachedTwitchServers;
                return new List<ServiceServer> {
                        new ServiceServer("US East: Ashburn, VA",       "rtmp://live-iad.twitch.tv/app"),
                        new ServiceServer("US East: Miami, FL",         "rtmp://live-mia.twitch.tv/app"),
                        new ServiceServer("US East: New York, NY",      "rtmp://live-jfk.twitch.tv/app"),
                        new ServiceServer("US Central: Dallas, TX",     "rtmp://live-dfw.twitch.tv/app"),
                        new ServiceServer("US Midwest: Chicago, IL",    "rtmp://live-ord.twitch.tv/app"),
                        new ServiceServer("US West: San Francisco, CA", "rtmp://live.twitch.tv/app"),
                        new ServiceServer("US West: Los Angeles, CA",   "rtmp://live-lax.twitch.tv/app"),
                        new ServiceServer("EU: Amsterdam, NL",          "rtmp://live-ams.twitch.tv/app"),
                        new ServiceServer("EU: Frankfurt, Germany",     "rtmp://live-fra.twitch.tv/app"),
                        new ServiceServer("EU: London, UK",             "rtmp://live-lhr.twitch.tv/app"),
                        new ServiceServer("EU: Paris, FR",              "rtmp://live-cdg.twitch.tv/app"),
                        new ServiceServer("EU: Prague, CZ",             "rtmp://live-prg.twitch.tv/app"),
                        new ServiceServer("EU: Stockholm, SE",          "rtmp://live-arn.twitch.tv/app"),
                        new ServiceServer("Asia: Singapore",            "rtmp://live-sin-backup.twitch.tv/app"),
                    };
            }
        }

        /// <summary>
        /// A null profile gets every flag. CBR is flagged for any other bitrate mode; AAC above 160
        /// and MP3 above 128 are flagged, other audio formats are not checked. A missing bitrate
        /// counts as "9999" and so always exceeds the limit, and a non-numeric one makes
        /// Convert.ToInt32 throw. Example: "VBR" with AAC at "192" gives CBR | AAC_160, while "CBR"
        /// with MP3 at "128" gives None.
        /// </summary>
        public static TwitchCompatibilityFlags IsTwitchMobileCompatible(EncodeProfile encode)
        {
            if (encode == null) return
                TwitchCompatibilityFlags.CBR |
                TwitchCompatibilityFlags.AAC_160 |
                TwitchCompatibilityFlags.MP3_128 |
                TwitchCompatibilityFlags.KeyframeInterval;

            TwitchCompatibilityFlags result = TwitchCompatibilityFlags.None;
            if (encode.BitrateMode != "CBR") result |= TwitchCompatibilityFlags.CBR;
            if (encode.AudioFormat == "AAC") { if (Convert.ToInt32(encode.AudioBitrate ?? "9999") > 160) result |= TwitchCompatibilityFlags.AAC_160; }
            if (encode.AudioFormat == "MP3") { if (Convert.ToInt32(encode.AudioBitrate ?? "9999") > 128) result |= TwitchCompatibilityFlags.MP3_128; }

            return result;
        }

        // Hashd

        public readonly static List<ServiceServer> HashdServers = new List<ServiceServer> {
                new ServiceServer("EU: Amsterdam, NL",      "rtmp://ingest-ams1.hashd.tv/live"),
                new ServiceServer("EU: Frankfurt, Germany", "rtmp://ingest-ffm1.hashd.tv/live"),
                new ServiceServer("US: Dallas, TX",         "rtmp://ingest-dal1.hashd.tv/live")
            };

        // Vaughn Live

        public readonly static List<ServiceServer> VaughnLiveServers = new List<ServiceServer> {
                new ServiceServer("Vaughn Live",    "rtmp://live.vaughnlive.tv:443/live")
            };

        // Instagib.tv

        public readonly static List<ServiceServer> InstagibServers = new List<ServiceServer> {
                new ServiceServer("Instagib.tv",    "rtmp://live.instagib.tv:443/live")
            };

        // Hitbox.tv
        // https://api.hitbox.tv/meta/ingests

        public static List<ServiceServer> HitboxServers = new List<ServiceServer> {
                new ServiceServer("Default",                "rtmp://live.hitbox.tv/push"),
                new ServiceServer("EU-North (London)",      "rtmp://live.lhr.hitbox.tv/push"),
                new ServiceServer("EU-North (Amsterdam)",   "rtmp://live.ams.hitbox.tv/push"),
                new ServiceServer("EU-Central (Nurnberg)",  "rtmp://live.nbg.hitbox.tv/push"),
                new ServiceServer("EU-East (Vienna)",       "rtmp://live.vie.hitbox.tv/push"),
                new ServiceServer("EU-West (Frankfurt)",    "rtmp://live.fra.hitbox.tv/push"),
                new ServiceServer("Russia (Moscow)",        "rtmp://live.dme.hitbox.tv/push"),
                new ServiceServer("US-East (Washington)",   "rtmp://live.vgn.hitbox.tv/push"),
                new ServiceServer("US-Central (Denver)",    "rtmp://live.den.hitbox.tv/push"),
                new ServiceServer("US-West (Los Angeles)",  "rtmp://live.lax.hitbox.tv/push"),
                new ServiceServer("South-America (Sao Paulo)",  "rtmp://live.gru.hitbox.tv/push"),
                new ServiceServer("Asia (Singapore)",       "rtmp://live.lax.hitbox.tv/push"),
                new ServiceServer("South-Korea (Seoul)",    "rtmp://live.icn.hitbox.tv/push"),
                new ServiceServer("China (Hong Kong)",      "rtmp://live.hkg.hitbox.tv/push"),
                new ServiceServer("Oceania (Sydney)",       "rtmp://live.syd.hitbox.tv/push"),
            };

        // Dailymotion.tv
        public static List<ServiceServer> DailymotionServers = new List<ServiceServer> {
                new ServiceServer( "rtmp://publish.dailymotion.com/publish-dm", "rtmp://publish.dailymotion.com/publish-dm" )
        };

        // Livestream
        public static List<ServiceServer> LivestreamServers = new List<ServiceServer>
        {
            new ServiceServer("rtmp://publish.livestream.com/mogulus", "rtmp://publish.livestream.com/mogulus" ),
        };

        // Urls

        public static String BuildFilepath(ServiceProfile service)
        {
            // Only local recordings have a file path; every other service gets null here and a URL
            // from BuildUrl.
            if (service.Service != "Local Recording") return null;
            // These placeholders stay in the path when a format string throws and the empty catch
            // swallows it, so a bad format shows up in the file name instead of failing the call.
            var timestamp = "<INVALID FORMATTING>";
            var organizebydate = "<INVALID FORMATTING>";
            var path = service.SavePath;
            // The trailing backslash lets the folder and file parts join directly, e.g. "D:\Rec"
            // becomes "D:\Rec\".
            if (!path.EndsWith("\\")) path = path + "\\";

            // Do timestamp
            try
            {
                // A blank format gives no timestamp; otherwise the current time is formatted with
                // the profile's pattern.
                if (String.IsNullOrWhiteSpace(service.FilenameTimestamp))
                    timestamp = "";
                else
                {
                    var datetime = DateTime.Now;
                    timestamp = datetime.ToString(service.FilenameTimestamp);
                }
            }
            catch { }

            // organize by date
            try
            {
                if (!service.UseOrganizeByDate)
                    organizebydate = "";
                else
                {
                    var datetime = DateTime.Now;
                    // The date folder gets its own trailing backslash so it nests under SavePath.
                    organizebydate = datetime.ToString(service.OrganizeByDateFormat) + "\\";
                }
            }
            catch { }

            // Example: SavePath "D:\Rec", blank timestamp, date folders off, prefix "clip" and
            // FileFormat "FLV" give "D:\Rec\clip.flv".
            return path + organizebydate + service.FilenamePrefix + timestamp + "." + service.FileFormat.ToLower();
        }

        public static String BuildUrl(ServiceProfile service)
        {
            // Null marks local recording; later an empty string is returned when no server URL can
            // be found.
            if (service.Service == "Local Recording") return null;

            String url;
            var serviceUrl = "";
            ServiceServer sserver = null;
            // Known services resolve by matching the profile's Server to a ServiceServer Name; an
            // unmatched name leaves sserver null, so the result is "".
            if (service.Service == "Twitch.tv") sserver = TwitchServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Hashd.tv") sserver = HashdServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "VaughnLive.tv") sserver = VaughnLiveServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Instagib.tv") sserver = InstagibServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "hitbox.tv") sserver = HitboxServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Dailymotion / GameCreds") sserver = DailymotionServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Livestream") sserver = LivestreamServers.Find(srvr => srvr.Name == service.Server);
            else if (!String.IsNullOrEmpty(service.Service))
            {
                // Any other non-empty service is custom: Server is the URL itself, with trailing
                // slashes and spaces stripped, e.g. "a/b/ " becomes "a/b". An empty Service string
                // leaves serviceUrl empty.
                String s = service.Server;
                if (s == null) return "";
                while ((s.EndsWith("/") || s.EndsWith(" ")) && s.Length > 0) s = s.Remove(s.Length - 1, 1);
                serviceUrl = s;
            }

            if (sserver != null) serviceUrl = sserver.Url;
            if (serviceUrl.Length == 0) return "";
            serviceUrl = serviceUrl.Trim();

            // Hashd puts the user name in the path and the stream key in a key query parameter.
            if (service.Service == "Hashd.tv") url = serviceUrl + "/" + service.UserName + "?key=" + service.StreamKey;
            else if (service.Service == "Livestream")
            {
                // The encode resolution is sent as a reduced aspect ratio, e.g. 1280x720 becomes
                // 16 and 9. The starting 4 and 3 are always replaced, since GetAspectRatio must
                // assign its out parameters.
                var encodeSettings = Settings.GetEncodeProfile();
                var width = Convert.ToInt32(encodeSettings.Width);
                var height = Convert.ToInt32(encodeSettings.Height);
                var aspectWidth = 4;
                var aspectHeight = 3;
                Hacks.GetAspectRatio(width, height, out aspectWidth, out aspectHeight);

                // Options follow the base URL after a space and are separated by "/"; the buffer
                // time is added only when set.
                url = serviceUrl + "/" + service.ChannelName +
                    " app=mogulus/" + service.ChannelName +
                    "/username=" + service.UserName +
                    "/password=" + service.Password +
                    "/isAutoLive=" + service.LivestreamAutoLive.ToString() +
                    "/aspectWidth=" + aspectWidth.ToString() +
                    "/aspectHeight=" + aspectHeight.ToString() +
                    "/autoVOD=" + service.LivestreamAutoOnDemand.ToString() +
                    "/autoRecord=" + service.LivestreamAutoRecord.ToString() +
                    "/autoPilot=" + service.LivestreamAutoPilot.ToString();
                if (service.LivestreamBufferTime != null) url += "/bufferTime=" + service.LivestreamBufferTime;
            }
            else
            {
                // Every other service gets exactly one slash before the stream key, e.g. a server
                // ending in "app" and key "abc" give ".../app/abc".
                if (!serviceUrl.EndsWith("/")) serviceUrl += "/";
                url = serviceUrl + service.StreamKey;
            }
            return url;
        }
    }
}
