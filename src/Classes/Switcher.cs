/*
 * Defines two XML-serializable data classes: SwitchItem pairs an integer ID with a list of Window
 * objects, and SwitcherSettings holds one Window, two scene names and an enabled flag.
 */
using System;
using System.Collections.Generic;

namespace FFsplit.Classes
{
    [Serializable()]
	public class SwitchItem
	{
        /// <summary>
		/// Renamed Canvas to Switch item, should keep old setting file compatible
		/// </summary>
		[System.Xml.Serialization.XmlElement("Canvas")]
		public int ID { get; set; }

		/// <summary>
		/// XmlArray nests each list entry inside a single "Windows" element when serialized.
		/// </summary>
		[System.Xml.Serialization.XmlArray("Windows")]
		public List<Window> Windows { get; set; }
	}	
    [Serializable()]
	public class SwitcherSettings
	{
		[System.Xml.Serialization.XmlElement("Program")]
		public Window Program { get; set; }

        [System.Xml.Serialization.XmlElement("ActiveScene")]
        public string ActiveScene { get; set; }

        [System.Xml.Serialization.XmlElement("TabOutScene")]
        public string TabOutScene { get; set; }

        [System.Xml.Serialization.XmlElement("Enabled")]
		public bool Enabled { get; set; }
	}
}
