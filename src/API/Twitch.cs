using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using FFsplit.Core;
using Newtonsoft.Json;

namespace FFsplit.API
{
    internal static class Twitch
    {
        internal static string APIUrl => ConfigurationManager.AppSettings["TwitchApiUrl"] ?? "https://api.twitch.tv/kraken/";
        public static string AccessToken = "";
        private static ChannelObject _channelInfo;

        public static string StreamKey =>
            _channelInfo != null ? _channelInfo.Key : "";


        public static string ChannelName =>
            _channelInfo != null ? _channelInfo.Name : "";
        

        public class Ingest
        {
            public string name { get; set; }
            public double availability { get; set; }
            public int _id { get; set; }
            public bool @default { get; set; }
            public string url_template { get; set; }
        }

        public class IngestReturn
        {
            public Links _links { get; set; }
            public List<Ingest> ingests { get; set; }
        }

        public class Team
        {
            public string name { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public object background { get; set; }
            public string banner { get; set; }
            public object logo { get; set; }
            public Links _links { get; set; }
            public int _id { get; set; }
            public string info { get; set; }
            public string display_name { get; set; }
        }

        public class Links
        {
            public string self { get; set; }
            public string chat { get; set; }
            public string videos { get; set; }
            public string video_status { get; set; }
            public string commercial { get; set; }
            public string follows { get; set; }
            public string stream_key { get; set; }
            public string features { get; set; }
            public string subscriptions { get; set; }
            public string editors { get; set; }
            public string teams { get; set; }
        }

        public class ChannelReturn
        {
            public string game { get; set; }
            public string name { get; set; }
            public string stream_key { get; set; }
            public string created_at { get; set; }
            public int delay { get; set; }
            public string title { get; set; }
            public string updated_at { get; set; }
            public List<Team> teams { get; set; }
            public Links _links { get; set; }
            public string banner { get; set; }
            public string video_banner { get; set; }
            public string background { get; set; }
            public string logo { get; set; }
            public int id { get; set; }
            public bool? mature { get; set; }
            public string login { get; set; }
            public string url { get; set; }
            public string email { get; set; }
        }
        public class Preview
        {
            public string small { get; set; }
            public string medium { get; set; }
            public string large { get; set; }
            public string template { get; set; }

        }

        public class Channel
        {
            public bool? mature { get; set; }
            public object abuse_reported { get; set; }
            public string status { get; set; }
            public string display_name { get; set; }
            public string game { get; set; }
            public int delay { get; set; }
            public int _id { get; set; }
            public string name { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public object primary_team_name { get; set; }
            public object primary_team_display_name { get; set; }
            public string logo { get; set; }
            public object banner { get; set; }
            public object video_banner { get; set; }
            public object background { get; set; }
            public string profile_banner { get; set; }
            public string profile_banner_background_color { get; set; }
            public string url { get; set; }
            public int views { get; set; }
            public int followers { get; set; }
            public Links _links { get; set; }
        }

        public class Stream
        {
            public long _id { get; set; }
            public string game { get; set; }
            public int viewers { get; set; }
            public Preview preview { get; set; }
            public Links _links { get; set; }
            public Channel channel { get; set; }
        }

        public class StreamsReturn
        {
            public Links _links { get; set; }
            public Stream stream { get; set; }
        }


        public static async Task<List<ServiceServer>> GetIngestAsync(bool sort = false)
        {
            var url = new Uri(APIUrl + "ingests/");

            try
            {
                var result = await GetAsync(url);
                var ingestResult = JsonConvert.DeserializeObject<IngestReturn>(result);
                if (ingestResult == null) return null;
                var ingestList = ingestResult.ingests;
                if (ingestList == null || ingestList.Count == 0) return null;
                List<ServiceServer> servers;
                servers = (from ingest in ingestList.Where(ingest => ingest.availability == 1) select new ServiceServer(ingest.name.ToString(), ingest.url_template.ToString().Split('{')[0])).ToList();
                if (sort) servers = servers.OrderBy(obj => obj.Name).ToList();
                return servers;
            }
            catch (Exception)
            {
                return null;
            }
        }

        

        public class ChannelObject
        {
            public readonly string Name;
            public readonly string Key;

            public ChannelObject(string name, string key)
            {
                Name = name;
                Key = key;
            }
        }


        public static async Task<ChannelObject> GetChannelInfo()
        {
            try
            {
                var result = await GetAsync(new Uri(APIUrl + "channel"), true);
                var channelReturn = JsonConvert.DeserializeObject<ChannelReturn>(result);
                if (channelReturn.name == null || channelReturn.stream_key == null) return null;
                var channelObj = new ChannelObject(channelReturn.name, channelReturn.stream_key);
                _channelInfo = channelObj;
                return channelObj;
            }
            catch (Exception)
            {
                Console.WriteLine(@"Exception when trying to retrieve channel information");
                return null;
            }
        }

        public static async Task<int> Viewers(string channel)
        {
            try
            {
                var result = await GetAsync(new Uri(APIUrl + "streams/" + channel));
                var streamReturn = JsonConvert.DeserializeObject<StreamsReturn>(result);
                return streamReturn.stream == null ? -1 : Convert.ToInt32(streamReturn.stream.viewers);
            }
            catch (Exception)
            {
                Console.WriteLine(@"Exception when trying to retrieve channel information");
                return -3;
            }
        }

        private static async Task<string> GetAsync(Uri url, bool auth = false)
        {
            WebClient webClient = new WebClient();
            webClient.Headers.Add("Accept: application / vnd.twitchtv.v2 + json");
            if (auth)
            {
                if (AccessToken == "")
                {
                    Console.WriteLine(@"No Security Token");
                    return null;
                }
                webClient.Headers.Add("Authorization: OAuth " + AccessToken);
            }
            try
            {
                return await webClient.DownloadStringTaskAsync(url);
            }
            catch (Exception )
            {
                return null;
            }
        }
    }
}
