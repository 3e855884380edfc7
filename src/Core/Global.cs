using FFsplit.Forms;
using System;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

namespace FFsplit.Core
{
    public static class Global
    {
        public const string Name = "FFsplit";
        public const string Url = "http://www.stream-splitter.example";
        public const string AudioSource = "FFsplit Playback Mixer";
        public const string AudioSourceDisplay = "Default Windows Playback Device";
        public const string MicSource = "FFsplit Microphone Mixer";
        public const string MicSourceDisplay = "Default Recording Device";
        public const string VideoSource = "FFsource";
        public const string VideoSourceDisplay = "FFsplit";
        public const string FFmpeg = @"ffmpeg\bin\ffmpeg.exe";
        public const bool IsNightly = false;

        public static readonly Version Version = Assembly.GetExecutingAssembly().GetName().Version;
        public static readonly string Full = string.Format("{0} {1} - {2}", Name, Version, Url);
        public static readonly string NameVersion = string.Format("{0} {1}", Name, Version);
        public static readonly string NameDecorate = string.Format("{0} {1}.{2}.{3}{4}{5}{6}", Name, Version.Major, Version.Minor, Version.Build, Version.Revision != 0 ? " Test Build " : ".", Version.Revision, IsNightly ? "-nightly" : "");

        public static Icon Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        public static MainForm Main;
        public static string LogFile { get; set; }
    }
}
