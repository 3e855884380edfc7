using System;
using System.Xml.Serialization;

namespace FFsplit.Core
{
    [Serializable]
    public class Window
    {
        [XmlElement("Name")]
        public string Name { get; set; }
        [XmlElement("ProcessName")]
        public string ProcessName { get; set; }
    }
}
