/*
 * Session options that XmlSerializer reads and writes as XML attributes, with the encode profile,
 * delay and local-recording fields also tagged with RestartRequired.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace FFsplit.Core
{
	[Serializable()]
	public class SessionSettings
	{
		[XmlAttribute("PrimaryServiceProfile")]
		public int PrimaryServiceProfile { get; set; }

		[XmlAttribute("PrimaryEncodeProfile")]
		[RestartRequired()]
		public int PrimaryEncodeProfile { get; set; }

		[XmlAttribute("Delay")]
		[RestartRequired()]
		public int Delay { get; set; }

		[XmlAttribute("RecordLocal")]
		[RestartRequired()]
		public bool RecordLocal { get; set; }

		[XmlAttribute("AutoReconnect")]
		public bool AutoReconnect { get; set; }

		[XmlAttribute("Retry")]
		public int Retry { get; set; }
	}
}
