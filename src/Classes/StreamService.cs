/*
 * Holds the ingest server lists of several streaming services and turns a service profile into the
 * RTMP URL to publish to. BuildUrl picks a server list by the profile's service name, finds the
 * entry whose Name matches the profile's server, and appends the stream key. A service name that
 * is not recognised, and not empty, is treated as a custom server URL. IsTwitchCompliant checks an
 * encode profile against bitrate-mode and audio-bitrate limits and reports each breach as a flag.
 */
using System;
using System.Collections.Generic;
using FFsplit.Objects;

namespace FFsplit.Classes
{
    internal class StreamService
    {
        /// <summary>
        /// When set, this replaces the built-in fallback list returned by TwitchServers.
        /// </summary>
        public static List<ServiceServer> CachedTwitchServers;

        public readonly string Name;
        public readonly StreamServiceType Type;
        public readonly List<ServiceServer> Servers;

        /// <summary>
        /// Without a cached list, each read builds a new fallback list, so changes made to a
        /// returned list are not kept between reads.
        /// </summary>
        public static List<ServiceServer> TwitchServers => CachedTwitchServers ?? new List<ServiceServer>
        {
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
            new ServiceServer("EU: Stockholm, SE", "rtmp://live-arn.twitch.tv/app"),
            new ServiceServer("Asia: Singapore", "rtmp://live-sin-backup.twitch.tv/app"),
        };

        public static readonly List<ServiceServer> JustinServers = new List<ServiceServer>
        {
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
            new ServiceServer("EU: Stockholm, SE", "rtmp://live-arn.justin.tv/app"),
            new ServiceServer("Asia: Singapore", "rtmp://live-sin-backup.justin.tv/app"),
        };

        public static readonly List<ServiceServer> HashdServers = new List<ServiceServer>
        {
            new ServiceServer("EU: Amsterdam, NL", "rtmp://ingest-ams1.hashd.tv/live"),
            new ServiceServer("EU: Frankfurt, Germany", "rtmp://ingest-ffm1.hashd.tv/live"),
            new ServiceServer("US: Dallas, TX", "rtmp://ingest-dal1.hashd.tv/live"),
        };

        public static readonly List<ServiceServer> VaughnLiveServers = new List<ServiceServer>
        {
            new ServiceServer("Vaughn Live", "rtmp://live.vaughnlive.tv:443/live"),
        };

        public static readonly List<ServiceServer> InstagibServers = new List<ServiceServer>
        {
            new ServiceServer("Instagib.tv", "rtmp://live.instagib.tv:443/live"),
        };

        public static List<ServiceServer> GamersLiveServers = new List<ServiceServer>
        {
            new ServiceServer("Gamers-Live.net", "rtmp://gamers-live.net"),
        };


        /// <summary>
        /// Servers is stored as given, not copied, and may be one of the shared static lists.
        /// </summary>
        public StreamService(string name, StreamServiceType type, List<ServiceServer> servers)
        {
            Name = name;
            Type = type;
            Servers = servers;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Each flag marks a requirement the profile fails, and None means it fails none. Flags
        /// combine; for example, CBR | AAC_160 = 3.
        /// </summary>
        [Flags]
        public enum TwitchCompliantFlags
        {
            None = 0,
            CBR = 1,
            AAC_160 = 2,
            MP3_128 = 4,
            KeyframeInterval = 8
        }

        public static TwitchCompliantFlags IsTwitchCompliant(EncodeProfile encode)
        {
            // A missing profile is reported as failing every check.
            if (encode == null)
                return TwitchCompliantFlags.CBR | TwitchCompliantFlags.AAC_160 | TwitchCompliantFlags.MP3_128 |
                       TwitchCompliantFlags.KeyframeInterval;

            var flags = TwitchCompliantFlags.None;
            // Any mode other than exactly "CBR", including null, sets the CBR flag.
            if (encode.BitrateMode != "CBR") flags |= TwitchCompliantFlags.CBR;
            if (encode.AudioFormat == "AAC")
                if (Convert.ToInt32(encode.AudioBitrate ?? "9999") > 160) flags |= TwitchCompliantFlags.AAC_160;
            if (encode.AudioFormat == "MP3")
                if (Convert.ToInt32(encode.AudioBitrate ?? "9999") > 128) flags |= TwitchCompliantFlags.MP3_128;

            return flags;
        }

        public static string BuildUrl(ServiceProfile service)
        {
            // Stays empty when no server is resolved, which makes the method return "".
            var url = "";

            ServiceServer selectedServer = null;

            // Known services take the URL from their list by exact server name. A name not in the
            // list leaves selectedServer null, and the result is then "".
            if (service.Service == "Twitch.tv")
                selectedServer = TwitchServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Justin.tv")
                selectedServer = JustinServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Hashd.tv")
                selectedServer = HashdServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "VaughnLive.tv")
                selectedServer = VaughnLiveServers.Find(srvr => srvr.Name == service.Server);
            else if (service.Service == "Instagib.tv")
                selectedServer = InstagibServers.Find(srvr => srvr.Name == service.Server);
            else if (!string.IsNullOrEmpty(service.Service))
            {
                //remove trailing "/" and whitespaces 
                var server = service.Server;
                // A custom service with no server yields no URL.
                if (server == null) return "";
                while ((server.EndsWith("/") || server.EndsWith(" ")) && server.Length > 0)
                {
                    server = server.Remove(server.Length - 1, 1);
                }
                url = server;
            }

            if (selectedServer != null) url = selectedServer.Url;

            // This also covers an empty service name and a custom server made only of slashes and
            // spaces.
            if (url.Length == 0) return "";

            string fullUrl;
            if (service.Service == "Hashd.tv")
            {
                fullUrl = url + @"/" + service.UserName + @"?key=" + service.StreamKey;
            }
            else
            {
                fullUrl = url + @"/" + service.StreamKey;
            }

            return fullUrl; //url format - rtmp://"url"
        }
    }
}
