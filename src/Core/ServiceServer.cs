/*
 * Immutable name and URL pair; the constructor sets both and the get-only properties keep them
 * fixed.
 */
#pragma warning disable 1591

namespace FFsplit.Core
{
    public class ServiceServer
    {
        public string Name { get; }
        public string Url { get; }

        public ServiceServer(string name, string url)
        {
            Name = name;
            Url = url;
        }
    }
}
