#pragma warning disable 1591

namespace FFsplit.Core
{
    public class ServiceServer
    {
        public readonly string Name;
        public readonly string Url;

        public ServiceServer(string name, string url)
        {
            Name = name;
            Url = url;
        }
    }
}
