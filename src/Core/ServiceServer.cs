#pragma warning disable 1591

namespace FFsplit.Core
{
    public class ServiceServer
    {
        public string Name { get; private set; }
        public string Url { get; private set; }

        public ServiceServer(string name, string url)
        {
            Name = name;
            Url = url;
        }
    }
}
