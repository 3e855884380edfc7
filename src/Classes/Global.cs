/*
 * Holds application-wide constants, a shared reference to the main form, and display strings built
 * once from the executing assembly's version when the class is first used.
 */
using System;
using Ionic.Zip;
using Microsoft.Win32;
using System.Reflection;
using FFsplit.Forms;

namespace FFsplit.Classes
{
	public static class Global
	{
		public const string Name = "FFsplit";
		public const string Url = "http://www.videosplit.example";


		public const string AudioSource = "FFsplit Playback Mixer";
		public const string MicSource = "FFsplit Microphone Mixer";
		public const string VideoSource = "FFsource";


		public const string FFmpeg = @"ffmpeg\bin\ffmpeg.exe";


		public static MainForm Main;

		public static readonly Version Version = Assembly.GetExecutingAssembly().GetName().Version;
		public static readonly string Full = String.Format("{0} {1} - {2}", Name, Version, Url);
		public static readonly string NameVersion = String.Format("{0} {1}", Name, Version);
		public static readonly string NameDecorate = String.Format("{0} {1}.{2}.{3}{4}{5}", Name, Version.Major, Version.Minor, Version.Build, Version.Revision != 0 ? " Test Build " : ".", Version.Revision);
    }
}
