/*
 * Describes streaming services and turns a ServiceProfile into the place its output goes: an RTMP
 * publish URL for a named or custom service, or a file path for local recording. Each service's
 * servers live in a static list of display-name/URL pairs, and BuildUrl matches the profile's
 * Server text against the list chosen by the profile's Service text. The Twitch list comes from
 * CachedTwitchServers whenever that static field holds a list, and from a built-in list otherwise.
 * IsTwitchMobileCompatible separately checks an EncodeProfile against Twitch bitrate limits and
 * reports each failure as a bit flag.
 */
using System;
using System.Collections.Generic;
using FFsplit.Core;
using FFsplit.Utilities;

namespace FFsplit.Objects
{
    /// <summary>
    /// Representation of a live streaming service
    /// </summary>
    class StreamService
    {
        /// <summary>
        /// Flags used to verify Twitch streaming compatibility
        /// </summary>
        [Flags]
        public enum TwitchCompatibilityFlags
        {
            /// <summary>
            /// Each member is a distinct power of two, so results combine with bitwise OR; for
            /// example, CBR | MP3_128 has the value 5, and None (0) means no problem was found.
            /// </summary>
            None = 0,
            CBR = 1,
            AAC_160 = 2,
            MP3_128 = 4,
            KeyframeInterval = 8
        }

        /// <summary>
        /// Twitch's live streaming servers
        /// </summary>
        public static readonly List<ServiceServer> JustinServers = new List<ServiceServer> {
            new ServiceServer("US East: Ashburn, VA", "rtmp://live-iad.justin.tv/app"),
            new ServiceServer("US East: Miami, FL", "rtmp://live-mia.justin.tv/app"),
            new ServiceServer("US East: New York, NY", "rtmp://live-jfk.justin.tv/app"),
            new ServiceServer("US Central: Dallas, TX", "rtmp://live-dfw.justin.tv/app"),
            new ServiceServer("US Midwest: Chicago, IL", "rtmp://live-ord.justin.tv/app"),
            new ServiceServer("US West: San Francisco, CA", "rtmp://live.justin.tv/app"),
            new ServiceServer("US West: Los Angeles, CA", "rtmp://live-lax.justin.tv/app"),
            new ServiceServer("EU: Amsterdam, NL", "rtmp://live-ams.justin.tv/app"),
            new ServiceServer("EU: Frankfurt, Germany", "rtmp://live-fra.justin.tv/app"),
            new ServiceServer("EU: London, UK", "rtmp://live-lhr.justin.tv/app"),
            new ServiceServer("EU: Paris, FR", "rtmp://live-cdg.justin.tv/app"),
            new ServiceServer("EU: Prague, CZ", "rtmp://live-prg.justin.tv/app"),
            new ServiceServer("EU: Stockholm, SE", "rtmp://live-arn.justin.tv/app"),
            new ServiceServer("Asia: Singapore", "rtmp://live-sin-backup.justin.tv/app")
        };

        /// <summary>
        /// Hashd.tv's live streaming servers
        /// </summary>
        public static readonly List<ServiceServer> HashdServers = new List<ServiceServer> {
            new ServiceServer("EU: Amsterdam, NL", "rtmp://ingest-ams1.hashd.tv/live"),
            new ServiceServer("EU: Frankfurt, Germany", "rtmp://ingest-ffm1.hashd.tv/live"),
            new ServiceServer("US: Dallas, TX", "rtmp://ingest-dal1.hashd.tv/live")
        };

        /// <summary>
        /// VaughnLive's live streaming servers
        /// </summary>
        public static readonly List<ServiceServer> VaughnLiveServers = new List<ServiceServer> {
            new ServiceServer("Vaughn Live", "rtmp://live.vaughnlive.tv:443/live")
        };

        /// <summary>
        /// Instagib.tv's live streaming servers
        /// </summary>
        public static readonly List<ServiceServer> InstagibServers = new List<ServiceServer> {
            new ServiceServer("Instagib.tv", "rtmp://live.instagib.tv:443/live")
        };

        /// <summary>
        /// Hitbox's live streaming servers
        /// </summary>
        public static List<ServiceServer> HitboxServers = new List<ServiceServer> {
            new ServiceServer("Default", "rtmp://live.hitbox.tv/push"),
            new ServiceServer("EU-North", "rtmp://live.ams.hitbox.tv/push"),
            new ServiceServer("EU-Central", "rtmp://live.nbg.hitbox.tv/push"),
            new ServiceServer("EU-East", "rtmp://live.vie.hitbox.tv/push"),
            new ServiceServer("EU-West", "rtmp://live.fra.hitbox.tv/push"),
            new ServiceServer("UK", "rtmp://live.lhr.hitbox.tv/push"),
            new ServiceServer("US-East", "rtmp://live.vgn.hitbox.tv/push"),
            new ServiceServer("US-West", "rtmp://live.lax.hitbox.tv/push"),
            new ServiceServer("South-America", "rtmp://live.gru.hitbox.tv/push"),
            new ServiceServer("Asia", "rtmp://live.lax.hitbox.tv/push"),
            new ServiceServer("South Korea", "rtmp://live.icn.hitbox.tv/push")
        };

        /// <summary>
        /// Daily Motion's live streaming servers
        /// </summary>
        public static List<ServiceServer> DailymotionServers = new List<ServiceServer> {
            new ServiceServer("rtmp://publish.dailymotion.com/publish-dm", "rtmp://publish.dailymotion.com/publish-dm")
        };

        /// <summary>
        /// Livestram's live streaming servers
        /// </summary>
        public static List<ServiceServer> LivestreamServers = new List<ServiceServer> {
            new ServiceServer("rtmp://publish.livestream.com/mogulus", "rtmp://publish.livestream.com/mogulus")
        };


        /// <summary>
        /// Display name of this streaming service
        /// </summary>
        public readonly string Name;
        /// <summary>
        /// Type of service
        /// </summary>
        public readonly StreamServiceType Type;
        /// <summary>
        /// The different servers this service provides
        /// </summary>
        public readonly List<ServiceServer> Servers;
        /// <summary>
        /// Live Twitch server caches (used in the event
        /// Twitch's endpoint servers are down)
        /// </summary>
        public static List<ServiceServer> CachedTwitchServers = null;

        /// <summary>
        /// Create a new StreamService without any servers
        /// </summary>
        /// <param name="name">Display name of the service</param>
        /// <param name="type">The type of service</param>
        public StreamService(string name, StreamServiceType type)
        {
            // Servers is not assigned by this constructor and stays null, so any code reading
            // Servers on such an instance must handle null.
            Name = name;
            Type = type;
        }
        /// <summary>
        /// Create a new StreamService including available servers
        /// </summary>
        /// <param name="name">Display name of the service</param>
        /// <param name="type">The type of service</param>
        /// <param name="servers">The different servers this service provides</param>
        public StreamService(string name, StreamServiceType type, List<ServiceServer> servers)
        {
            Name = name;
            Type = type;
            // The list is stored by reference, so later changes to the caller's list are seen
            // through Servers.
            Servers = servers;
        }

        /// <summary>
        /// Get this streamservice's display name
        /// </summary>
        /// <returns>this.Name</returns>
        public override string ToString()
        {
            // Returning Name lets list controls that call ToString show the service's display name
            // directly.
            return Name;
        }

        /// <summary>
        /// Return up to date server list
        /// </summary>
        public static List<ServiceServer> TwitchServers
        {
            get
            {
                // An assigned cache always takes priority; the built-in list below is used only
                // while CachedTwitchServers is null.
                if (CachedTwitchServers != null)
                    return CachedTwitchServers;

                // A new list is built on every call in this case, so changing the returned list
                // does not affect later reads of the property.
                return new List<ServiceServer> {
                    new ServiceServer("US East: Ashburn, VA", "rtmp://live-iad.twitch.tv/app"),
                    new ServiceServer("US East: Miami, FL", "rtmp://live-mia.twitch.tv/app"),
                    new ServiceServer("US East: New York, NY", "rtmp://live-jfk.twitch.tv/app"),
                    new ServiceServer("US Central: Dallas, TX", "rtmp://live-dfw.twitch.tv/app"),
                    new ServiceServer("US Midwest: Chicago, IL", "rtmp://live-ord.twitch.tv/app"),
                    new ServiceServer("US West: San Francisco, CA", "rtmp://live.twitch.tv/app"),
                    new ServiceServer("US West: Los Angeles, CA", "rtmp://live-lax.twitch.tv/app"),
                    new ServiceServer("EU: Amsterdam, NL", "rtmp://live-ams.twitch.tv/app"),
                    new ServiceServer("EU: Frankfurt, Germany", "rtmp://live-fra.twitch.tv/app"),
                    new ServiceServer("EU: London, UK", "rtmp://live-lhr.twitch.tv/app"),
                    new ServiceServer("EU: Paris, FR", "rtmp://live-cdg.twitch.tv/app"),
                    new ServiceServer("EU: Prague, CZ", "rtmp://live-prg.twitch.tv/app"),
                    new ServiceServer("EU: Stockholm, SE", "rtmp://live-arn.twitch.tv/app"),
                    new ServiceServer("Asia: Singapore", "rtmp://live-sin-backup.twitch.tv/app")
                };
            }
        }
        
        /// <summary>
        /// Checks if twitch mobile supports the current encode settings
        /// </summary>
        /// <param name="encode">Encode settings.  If null, every incompatibility flag is reported</param>
        /// <returns>Compatibility flags representing the compatibility result</returns>
        public static TwitchCompatibilityFlags IsTwitchMobileCompatible(EncodeProfile encode = null)
        {
            if (encode == null)
            {
                // With no profile to inspect, all four problem flags are returned, so callers
                // treat a missing profile as failing every check.
                return TwitchCompatibilityFlags.CBR | TwitchCompatibilityFlags.AAC_160 | TwitchCompatibilityFlags.MP3_128 | TwitchCompatibilityFlags.KeyframeInterval;
            }

            // Flags start at None and are only ever added, so the result lists every rule the
            // profile breaks.
            TwitchCompatibilityFlags flags = TwitchCompatibilityFlags.None;

            // The comparison is exact and case-sensitive, so any text other than "CBR", including
            // "cbr" or null, sets the CBR flag.
            if (encode.BitrateMode != "CBR")
                flags |= TwitchCompatibilityFlags.CBR;

            if (encode.AudioFormat == "AAC")
            {
                // A null bitrate becomes "9999" and is therefore flagged. For example, AAC at
                // "192" gives 192 > 160 and sets AAC_160, while "160" passes. Non-numeric text
                // makes Convert.ToInt32 throw a FormatException.
                if (Convert.ToInt32(encode.AudioBitrate ?? "9999") > 160)
                    flags |= TwitchCompatibilityFlags.AAC_160;
            }

            if (encode.AudioFormat == "MP3")
            {
                // Same rule with a limit of 128: MP3 at "128" passes, "192" sets MP3_128, and a
                // null bitrate is flagged.
                if (Convert.ToInt32(encode.AudioBitrate ?? "9999") > 128)
                    flags |= TwitchCompatibilityFlags.MP3_128;
            }

            return flags;
        }

        /// <summary>
        /// Build the local recording filepath for the given streamservice
        /// </summary>
        /// <param name="service">Streamservice to build the filepath for</param>
        /// <returns>The local filepath, or null if not local recording</returns>
        public static string BuildFilepath(ServiceProfile service)
        {
            // Only the exact service name "Local Recording" produces a path; every other service
            // returns null so the caller can tell streaming from recording.
            if (service.Service != "Local Recording")
                return null;

            // These placeholders stay in the path when DateTime.ToString throws a FormatException
            // on a bad format string, so a broken format shows up in the file name instead of
            // aborting the build.
            string ffmFileName = "<INVALID FORMATTING>";
            string ffmOrganizeByDate = "<INVALID FORMATTING>";

            string result = service.SavePath;
            // A backslash separator is ensured before the optional date folder and file name are
            // appended.
            if (!result.EndsWith("\\"))
                result += "\\";

            // A blank timestamp format leaves this part empty; otherwise the current local time is
            // formatted with the user's pattern.
            try { ffmFileName = (string.IsNullOrWhiteSpace(service.FilenameTimestamp) ? "" : DateTime.Now.ToString(service.FilenameTimestamp)); }
            catch { }
            // When date organisation is on, this adds a subfolder named by the formatted current
            // date, with its own trailing backslash.
            try { ffmOrganizeByDate = (!service.UseOrganizeByDate ? "" : DateTime.Now.ToString(service.OrganizeByDateFormat) + "\\"); }
            catch { }


            // Example: SavePath "C:\Videos", date organisation off, prefix "rec_", timestamp
            // format "HHmm" and FileFormat "MP4" give "C:\Videos\rec_" followed by the four time
            // digits and ".mp4".
            result += ffmOrganizeByDate + service.FilenamePrefix + ffmFileName;
            // The file extension is the format name in lower case, so "FLV" becomes ".flv".
            result += "." + service.FileFormat.ToLower();

            return result;
        }

        /// <summary>
        /// Build the streaming URL for the given streamservice
        /// </summary>
        /// <param name="service">Streamservice to build stream URL for</param>
        /// <returns>The streaming URL for the given service, or null if local recording</returns>
        public static string BuildUrl(ServiceProfile service)
        {
            // If Local Recording, return null
            if (service.Service == "Local Recording")
                return null;

            // Else, build string containing server URL
            string result;
            // serverUrl stays empty when Service is null or empty, or when the chosen list has no
            // server whose Name equals the profile's Server; both cases end in the empty-string
            // return below.
            string serverUrl = "";
            ServiceServer serverMatch = null;

            // List<T>.Find returns the first server whose display name matches exactly, or null
            // when none matches. Matching is by name, so renaming an entry breaks profiles that
            // saved the old name.
            if (service.Service == "Twitch.tv")
                serverMatch = TwitchServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Justin.tv")
                serverMatch = JustinServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Hashd.tv")
                serverMatch = HashdServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "VaughnLive.tv")
                serverMatch = VaughnLiveServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Instagib.tv")
                serverMatch = InstagibServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "hitbox.tv")
                serverMatch = HitboxServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Dailymotion / GameCreds")
                serverMatch = DailymotionServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Livestream")
                serverMatch = LivestreamServers.Find(srvr => srvr.Name == service.Server);
            else if (!String.IsNullOrEmpty(service.Service))
            {
                // Any other non-empty service name is treated as a custom service whose Server
                // text is itself the RTMP URL.
                string customServer = service.Server;
                // A custom service with no server returns an empty string, not null, which keeps
                // it distinct from local recording.
                if (customServer == null)
                    return "";

                while ((customServer.EndsWith("/") || customServer.EndsWith(" ")) && customServer.Length > 0)
                    customServer = customServer.Remove(customServer.Length - 1, 1);
                    
                serverUrl = customServer;
            }

            // A matched list entry supplies its URL here, overriding the initial empty value.
            if (serverMatch != null)
                serverUrl = serverMatch.Url;

            if (serverUrl.Length == 0)
                return "";


            // Hashd.tv takes the user name as a path segment and the stream key as a query
            // parameter: "<server>/<user>?key=<key>".
            if (service.Service == "Hashd.tv")
                result = serverUrl + "/" + service.UserName + "?key=" + service.StreamKey;
            else if (service.Service == "Livestream")
            {
                // The current encode profile's width and height are read as numbers.
                // Convert.ToInt32 throws if either value is not numeric text.
                int width = Convert.ToInt32(Settings.GetEncodeProfile().Width);
                int height = Convert.ToInt32(Settings.GetEncodeProfile().Height);
                int numerator = 4;
                int denominator = 3;
                // The out parameters are assigned by this call, and the numerator and denominator
                // it returns are sent as aspectWidth and aspectHeight.
                Hacks.GetAspectRatio(width, height, out numerator, out denominator);

                // Livestream expects the channel path, then a space, then an "app=" string of
                // slash-separated key=value options. Each option is written with the string form
                // of its profile value, including the password in plain text.
                result = serverUrl + "/" + service.ChannelName +
                    " app=mogulus/" + service.ChannelName +
                    "/username=" + service.UserName +
                    "/password=" + service.Password +
                    "/isAutoLive=" + service.LivestreamAutoLive +
                    "/aspectWidth=" + numerator +
                    "/aspectHeight=" + denominator +
                    "/autoVOD=" + service.LivestreamAutoOnDemand +
                    "/autoRecord=" + service.LivestreamAutoRecord +
                    "/autoPilot=" + service.LivestreamAutoPilot;

                // bufferTime is optional and is added only when the profile sets it.
                if (service.LivestreamBufferTime != null)
                    result += "/bufferTime=" + service.LivestreamBufferTime;

            }
            else
                result = serverUrl + "/" + service.StreamKey;

            return result;
        }
    }
}
