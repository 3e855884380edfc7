/*
 * Plain property classes that JavaScriptSerializer fills from Twitch JSON responses. Each property
 * name matches a JSON key, so renaming one silently leaves that value at its default.
 */
using System.Collections.Generic;

namespace FFsplit.Objects
{
    // ReSharper disable once InconsistentNaming
    public class ChannelObject
    {
        public string name { get; set; }
        public string stream_key { get; set; }
    }

    public class StreamInfo
    {
        public int viewers { get; set; }
    }

    public class ChannelsObject
    {
        public StreamInfo stream { get; set; }
    }

    public class TokenObject
    {
        public string access_token { get; set; }

        public List<string> scope { get; set; }
    }
    public class IngestObject
    {
        /// <summary>
        /// The @ prefix lets the JSON key "default", a C# keyword, be mapped.
        /// </summary>
        public bool @default { get; set; }

        /// <summary>
        /// GetIngest keeps only ingests whose value here is exactly 1.
        /// </summary>
        public double availability { get; set; }
        public int _id { get; set; }
        public string name { get; set; }
        public string url_template { get; set; }
    }

    public class IngestObjectList
    {
        public List<IngestObject> ingests { get; set; }
    }
}
