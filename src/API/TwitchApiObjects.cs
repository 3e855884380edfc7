/*
 * Plain data classes with only auto-properties, named in lowercase with underscores so that a
 * deserializer matching reply field names by name can fill them; IngestObjectList wraps a list of
 * IngestObject.
 */
using System.Collections.Generic;

namespace FFsplit.API
{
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
        /// The @ prefix lets the property be named default, which is a C# keyword.
        /// </summary>
        public bool @default { get; set; }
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
