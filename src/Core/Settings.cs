/*
 * Holds the program's settings in one static object, stores them as XML in the per-user
 * application-data folder, and defines the serializable model: output and encoder profiles,
 * capture options, hotkeys, presentations, canvases and layers. LoadSettings deserializes the
 * file, fills missing sections from DefaultSettings and then publishes the result as
 * Settings.Current, and SaveSettings writes Current back. Layers keep their position and size as
 * fractions, which they turn into pixels through Settings.GetEncodeProfile, so Current must be
 * loaded before any layer geometry is read or set. Each layer subclass passes its fields to
 * FFsource, through Render when adding a layer and through Edit when changing one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using FFsplit.API;
using FFsplit.Utilities;

namespace FFsplit.Core
{
    /// <summary>
    /// The settings in use, the command-line flags, and the settings file
    /// WorkLocation\settings.xml with its defaults.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Null until LoadSettings runs or a caller assigns it. SaveSettings and FFmpegExists check
        /// for null, but GetEncodeProfile, the profile filters and every BaseLayer pixel property
        /// dereference it directly.
        /// </summary>
        public static SettingClass Current;

        /// <summary>
        /// Ends with a directory separator, so a file name can be appended by plain string
        /// concatenation, as SettingsFile and FFmpegExists do.
        /// </summary>
        public static readonly string WorkLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Global.Name) + Path.DirectorySeparatorChar;
        /// <summary>
        /// Unlike WorkLocation this has no trailing separator, so file names must be joined with
        /// Path.Combine rather than concatenated.
        /// </summary>
        public static readonly string TempLocation = Path.Combine(Path.GetTempPath(), Global.Name);

        /// <summary>
        /// Process-wide switches that are plain shared state; none of the methods in this class
        /// read them.
        /// </summary>
        public static bool ResetSettings;
        public static bool DisableUpdates;
        public static bool DisableFFmpegUpdates;
        public static bool ShowRendererStats;
        public static bool Raw;
        public static bool StartPressed;
        public static bool FFmpegLatestVersion;

        /// <summary>
        /// Recomputed on each access from WorkLocation, so LoadSettings, SaveSettings and
        /// FFmpegExists all agree on the same path.
        /// </summary>
        private static string SettingsFile { get { return WorkLocation + "settings.xml"; } }

        /// <summary>
        /// Reads the settings file into Current and fills what it lacks with defaults. Returns
        /// false when the file is missing or broken; Current then holds defaults unless it was
        /// loaded before.
        /// </summary>
        public static bool LoadSettings()
        {
            SettingClass loaded;
            try
            {
                // File.OpenRead throws when the file is missing, so a missing file, an unreadable
                // file and malformed XML all end in the catch below.
                using (var stream = File.OpenRead(SettingsFile))
                    loaded = (SettingClass)new XmlSerializer(typeof(SettingClass)).Deserialize(stream);
            }
            catch (Exception ex)
            {
                // Logs only when the file exists. A first run with no settings file fails quietly,
                // while a file that exists but cannot be parsed is reported.
                if (File.Exists(SettingsFile)) Log.Add("Failed to load settings", ex, Log.Type.Error);
                // Keeps an already loaded Current, so a failed reload does not throw away the
                // settings in memory. Defaults are installed only when nothing was loaded before.
                if (Current == null) Current = DefaultSettings(null);
                return false;
            }

            // Sections absent from the XML deserialize as null. One fresh default object supplies
            // replacements for them, so nothing is shared with other callers.
            var defaults = DefaultSettings(null);
            loaded.Main = loaded.Main ?? defaults.Main;
            loaded.Capture = loaded.Capture ?? defaults.Capture;
            // Set to "" even when the Capture section came from the file, because an absent XML
            // attribute leaves a string property null.
            loaded.Capture.VideoAdapter = loaded.Capture.VideoAdapter ?? "";
            loaded.Session = loaded.Session ?? defaults.Session;
            loaded.ServiceProfileList = loaded.ServiceProfileList ?? defaults.ServiceProfileList;
            // A Services list that is present but empty gets one local recording profile, so at
            // least one service profile always exists after a successful load.
            if (loaded.ServiceProfileList.Count == 0) loaded.ServiceProfileList.Add(DefaultOutputProfile());
            // Guarantees at least one encode profile, which GetEncodeProfile and every layer's
            // pixel geometry rely on.
            if (loaded.EncodeProfileList == null || loaded.EncodeProfileList.Count == 0) loaded.EncodeProfileList = defaults.EncodeProfileList;
            // Clamps the selected profile index into range. For example, an index of 3 with two
            // profiles becomes 0.
            if (loaded.Session.PrimaryEncodeProfile < 0 || loaded.Session.PrimaryEncodeProfile >= loaded.EncodeProfileList.Count)
                loaded.Session.PrimaryEncodeProfile = 0;
            // The list must have exactly six entries whose Id equals their position. If a second
            // entry has Id 2, for instance, the check fails and the whole list is replaced, losing
            // every stored key binding.
            if (loaded.HotKeyList == null || loaded.HotKeyList.Count != 6 || loaded.HotKeyList.Where((hotkey, i) => hotkey.Id != i).Any())
                loaded.HotKeyList = DefaultHotkeyList();
            // Only a null list is replaced. A Presentations element that is present but empty
            // stays empty.
            loaded.PresentationList = loaded.PresentationList ?? defaults.PresentationList;
            foreach (var presentation in loaded.PresentationList)
                presentation.CanvasList = presentation.CanvasList ?? new List<Canvas>();

            // Current is replaced only after every repair is done, so readers are not handed a
            // deserialized object that still has null sections.
            Current = loaded;
            return true;
        }

        public static void SaveSettings()
        {
            // Nothing is written before any settings have been loaded or assigned.
            if (Current == null) return;
            Directory.CreateDirectory(WorkLocation);
            // Stamps the running program version into Current itself, not into a copy.
            // LoadSettings never reads this value back.
            Current.SettingsVersion = Global.Version.ToString();
            // File.Create truncates an existing settings file before the new XML is written.
            using (var stream = File.Create(SettingsFile))
                new XmlSerializer(typeof(SettingClass)).Serialize(stream, Current);
        }

        /// <summary>
        /// Accepts a file only if it deserializes as SettingClass, which includes having the
        /// "Settings" root element. Any exception, from I/O or parsing, yields false.
        /// </summary>
        public static bool IsSettingsFile(string file)
        {
            try
            {
                using (var stream = File.OpenRead(file))
                    return new XmlSerializer(typeof(SettingClass)).Deserialize(stream) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the copy in WorkLocation first, then the configured path. File.Exists returns
        /// false for an empty or null path, so the default FfmpegLocation of "" does not count.
        /// </summary>
        public static bool FFmpegExists()
        {
            return File.Exists(WorkLocation + Global.FFmpeg) ||
                   (Current != null && File.Exists(Current.Main.FfmpegLocation));
        }

        /// <summary>
        /// The first line of "ffmpeg -version", or "" when it cannot be run.
        /// </summary>
        public static string GetFfmpegVersion(string ffmpeg)
        {
            try
            {
                // Any failure to start the process, such as a missing executable, lands in the
                // catch and gives "".
                using (var p = new Process())
                {
                    p.StartInfo.FileName = ffmpeg;
                    p.StartInfo.Arguments = "-version";
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.Start();
                    // Reads standard output to the end before WaitForExit, so the child cannot
                    // block on a full output pipe while this thread waits for it to exit.
                    var output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    // Takes the text before the first newline and strips a trailing carriage
                    // return, so output with Windows line endings gives a clean line. Empty output
                    // gives "".
                    return output.Split('\n')[0].Replace("\r", string.Empty);
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// A comparable number for a version line: the build number of "ffmpeg version N-59999-g…",
        /// or major, minor and patch of "ffmpeg version 5.1.2"; 0 when unknown.
        /// </summary>
        public static int ParseFfmpegVersionString(string version)
        {
            // Tries the "N-" build form first. A null input is treated as "", which matches
            // neither pattern and gives 0.
            var match = Regex.Match(version ?? "", @"version N-(\d+)");
            if (match.Success) return Convert.ToInt32(match.Groups[1].Value);
            // The patch number is optional. For example, "version 5.1.2" gives 5*10000 + 1*100 + 2
            // = 50102, and "version 6.0" gives 60000.
            match = Regex.Match(version ?? "", @"version (\d+)\.(\d+)(?:\.(\d+))?");
            if (!match.Success) return 0;
            return Convert.ToInt32(match.Groups[1].Value) * 10000 + Convert.ToInt32(match.Groups[2].Value) * 100 +
                   (match.Groups[3].Success ? Convert.ToInt32(match.Groups[3].Value) : 0);
        }

        /// <summary>
        /// Indexes with the stored selection. LoadSettings clamps that selection, but an edit to
        /// the list or the index after loading can make this throw.
        /// </summary>
        public static EncodeProfile GetEncodeProfile()
        {
            return Current.EncodeProfileList[Current.Session.PrimaryEncodeProfile];
        }

        /// <summary>
        /// Lazily evaluated, so each enumeration sees the current contents and Active flags of the
        /// list.
        /// </summary>
        public static IEnumerable<ServiceProfile> GetActiveOutputProfiles()
        {
            return Current.ServiceProfileList.Where(profile => profile.Active);
        }

        /// <summary>
        /// Splits by the exact, case-sensitive Service text "Local Recording". Every active profile
        /// falls into exactly one of this filter and the next one.
        /// </summary>
        public static IEnumerable<ServiceProfile> GetActiveLocalRecordingProfiles()
        {
            return GetActiveOutputProfiles().Where(profile => profile.Service == "Local Recording");
        }

        public static IEnumerable<ServiceProfile> GetActiveStreamServiceProfiles()
        {
            return GetActiveOutputProfiles().Where(profile => profile.Service != "Local Recording");
        }

        /// <summary>
        /// A deep copy of the same runtime type, made through the settings file's XML form.
        /// </summary>
        public static T Clone<T>(T source)
        {
            // Uses the runtime type, so a LayerText passed as a BaseLayer is copied with all its
            // LayerText fields. A null source throws. Properties marked XmlIgnore are not copied
            // directly: Password survives through PasswordEncrypted, but RemoteFileLocation does
            // not.
            var serializer = new XmlSerializer(source.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, source);
                // Rewinds the stream so deserialization reads the XML just written.
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Complete default settings, keeping the given presentation when there is one.
        /// </summary>
        public static SettingClass DefaultSettings(Presentation presentation)
        {
            // Builds new objects on every call, so callers can change the result without affecting
            // later defaults. A presentation passed in is used as is, not copied.
            return new SettingClass
            {
                Main = new MainSettings
                {
                    ShowExitDialog = true,
                    ShowDeleteLayerDialogs = true,
                    ShowDeleteCanvasDialogs = true,
                    CheckUpdateOnStartup = true,
                    FfmpegLocation = ""
                },
                Capture = new CaptureSettings
                {
                    VideoAdapter = "",
                    VideoInput = Global.VideoSource,
                    AudioInput = Global.AudioSourceDisplay,
                    MicInput = Global.MicSourceDisplay,
                    AudioLevel = 10,
                    MicLevel = 10
                },
                Session = new SessionSettings(),
                ServiceProfileList = new List<ServiceProfile> { DefaultOutputProfile() },
                EncodeProfileList = new List<EncodeProfile> { DefaultEncodeProfile() },
                HotKeyList = DefaultHotkeyList(),
                PresentationList = new List<Presentation> { presentation ?? DefaultPresentation() }
            };
        }

        public static Presentation DefaultPresentation()
        {
            // EditorCanvas and OutputCanvas refer to the single canvas by its CanvasName, so the
            // three names must stay equal.
            return new Presentation
            {
                PresentationName = "Presentation 1",
                EditorCanvas = "Canvas 1",
                OutputCanvas = "Canvas 1",
                EnablePreview = true,
                CanvasList = new List<Canvas>
                {
                    new Canvas { CanvasName = "Canvas 1", LayerList = new List<BaseLayer>(), Hotkey = new Hotkey(), WindowList = new List<Window>() }
                }
            };
        }

        public static EncodeProfile DefaultEncodeProfile()
        {
            // Numbers are stored as text. BaseLayer parses Width and Height with Convert.ToInt32,
            // so those two must stay integer strings.
            return new EncodeProfile
            {
                Name = "Default Encoder Profile",
                VideoFormat = "h264",
                VideoBitrate = "2000",
                BitrateMode = "CBR",
                Width = "1280",
                Height = "720",
                Framerate = "30",
                Quality = "8",
                AudioFormat = "AAC",
                AudioBitrate = "128",
                Channels = "Stereo",
                EncodePreset = "Default",
                FFmpegOptions = ""
            };
        }

        public static ServiceProfile DefaultOutputProfile()
        {
            // Service must be exactly "Local Recording" to match the filters above. Active is left
            // false, so this profile starts out inactive. The two date fields are .NET date-format
            // strings.
            return new ServiceProfile
            {
                ProfileName = "Local Recording",
                Service = "Local Recording",
                SavePath = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos),
                FilenamePrefix = Global.Name + "-",
                FileFormat = "MP4",
                FilenameTimestamp = "yyyy-MM-dd_HH-mm-ss",
                OrganizeByDateFormat = "yyyy-MM-dd"
            };
        }

        public static List<Hotkey> DefaultHotkeyList()
        {
            // The names and descriptions arrays are paired by position and must stay the same
            // length.
            var names = new[] { "Start", "Stop", "Mute playback", "Toggle microphone", "Mute both", "Push-to-talk" };
            var descriptions = new[] { "Starts the session", "Stops the session", "Mutes or unmutes the playback audio",
                "Mutes or unmutes the microphone", "Mutes or unmutes playback and microphone", "Unmutes the microphone while held" };
            // Id is the array position, which is what LoadSettings checks. Adding a seventh hotkey
            // here also requires changing the count of six that LoadSettings demands.
            return names.Select((name, i) => new Hotkey { Id = i, Name = name, Description = descriptions[i], Key = "", ModKey = "", AltKey = "", AltModKey = "" }).ToList();
        }
    }

    /// <summary>
    /// One encoder configuration. Session.PrimaryEncodeProfile selects which entry GetEncodeProfile
    /// returns, and that entry's Width and Height set the canvas size for every layer.
    /// </summary>
    [Serializable]
    public class EncodeProfile
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [RestartRequired][XmlAttribute("VideoFormat")]
        public string VideoFormat { get; set; }
        [RestartRequired][XmlAttribute("VideoBitrate")]
        public string VideoBitrate { get; set; }
        [RestartRequired][XmlAttribute("BitrateMode")]
        public string BitrateMode { get; set; }
        [RestartRequired][XmlAttribute("Width")]
        public string Width { get; set; }
        [RestartRequired][XmlAttribute("Height")]
        public string Height { get; set; }
        [RestartRequired][XmlAttribute("Framerate")]
        public string Framerate { get; set; }
        [RestartRequired][XmlAttribute("Quality")]
        public string Quality { get; set; }
        [RestartRequired][XmlAttribute("AudioFormat")]
        public string AudioFormat { get; set; }
        [RestartRequired][XmlAttribute("AudioBitrate")]
        public string AudioBitrate { get; set; }
        [RestartRequired][XmlAttribute("Channels")]
        public string Channels { get; set; }
        [RestartRequired][XmlAttribute("ExpertMode")]
        public bool ExpertMode { get; set; }
        [RestartRequired][XmlAttribute("EncodePreset")]
        public string EncodePreset { get; set; }
        [RestartRequired][XmlAttribute("FFmpegOptions")]
        public string FFmpegOptions { get; set; }
        [RestartRequired][XmlAttribute("DropFrames")]
        public bool DropFrames { get; set; }
        [RestartRequired][XmlAttribute("OpenCLAcceleration")]
        public bool OpenCLAcceleration { get; set; }
    }

    /// <summary>
    /// One output destination. Profiles whose Service is "Local Recording" write files using the
    /// path and filename fields, and all other profiles count as stream services in the filters
    /// above.
    /// </summary>
    [Serializable]
    public class ServiceProfile
    {
        /// <summary>
        /// OutputType below is stored as an int, and these members give its values.
        /// </summary>
        public enum OutputTypes
        {
            AudioVideo = 0,
            VideoOnly = 1,
            AudioOnly = 2
        }

        [XmlAttribute("ProfileName")]
        public string ProfileName { get; set; }
        [RestartRequired][XmlAttribute("Service")]
        public string Service { get; set; }
        /// <summary>
        /// With DefaultValue(""), XmlSerializer leaves out the attribute when the value is "" and
        /// does not restore "" on reading, so a profile saved with an empty server comes back null.
        /// </summary>
        [RestartRequired][XmlAttribute("Server"), DefaultValue("")]
        public string Server { get; set; }
        [RestartRequired][XmlAttribute("StreamKey"), DefaultValue("")]
        public string StreamKey { get; set; }
        [RestartRequired][XmlAttribute("ChannelName"), DefaultValue("")]
        public string ChannelName { get; set; }
        [RestartRequired][XmlAttribute("UserName"), DefaultValue("")]
        public string UserName { get; set; }
        /// <summary>
        /// The XML attribute is named "Password" but holds the encrypted text. Only this form is
        /// written to the settings file.
        /// </summary>
        [RestartRequired][XmlAttribute("Password"), DefaultValue("")]
        public string PasswordEncrypted { get; set; }
        /// <summary>
        /// Not serialized. Each read decrypts PasswordEncrypted, and each write encrypts into it,
        /// so the plain text is never stored.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                return Cryptography.Decrypt(PasswordEncrypted);
            }
            set
            {
                PasswordEncrypted = Cryptography.Encrypt(value);
            }
        }
        [RestartRequired][XmlAttribute("OutputType"), DefaultValue(0)]
        public int OutputType { get; set; }
        [RestartRequired][XmlAttribute("Active"), DefaultValue(false)]
        public bool Active { get; set; }
        /// <summary>
        /// Written as a child element only when a token is present.
        /// </summary>
        [XmlElement("SecurityToken")]
        public SecurityToken SecurityToken { get; set; }
        [RestartRequired][XmlAttribute("LivestreamAutoLive"), DefaultValue(false)]
        public bool LivestreamAutoLive { get; set; }
        [RestartRequired][XmlAttribute("LivestreamAutoOnDemand"), DefaultValue(false)]
        public bool LivestreamAutoOnDemand { get; set; }
        [RestartRequired][XmlAttribute("LivestreamAutoRecord"), DefaultValue(false)]
        public bool LivestreamAutoRecord { get; set; }
        [RestartRequired][XmlAttribute("LivestreamAutoPilot"), DefaultValue(false)]
        public bool LivestreamAutoPilot { get; set; }
        /// <summary>
        /// Has no DefaultValue, so it is written whenever it is not null.
        /// </summary>
        [RestartRequired][XmlAttribute("LivestreamBufferTime")]
        public string LivestreamBufferTime { get; set; }
        [RestartRequired][XmlAttribute("SavePath"), DefaultValue("")]
        public string SavePath { get; set; }
        [RestartRequired][XmlAttribute("FilenamePrefix"), DefaultValue("")]
        public string FilenamePrefix { get; set; }
        [RestartRequired][XmlAttribute("FileFormat"), DefaultValue("")]
        public string FileFormat { get; set; }
        [RestartRequired][XmlAttribute("FilenameTimestamp"), DefaultValue("")]
        public string FilenameTimestamp { get; set; }
        [RestartRequired][XmlAttribute("UseOrganizeByDate"), DefaultValue(false)]
        public bool UseOrganizeByDate { get; set; }
        [RestartRequired][XmlAttribute("OrganizeByDateFormat"), DefaultValue("")]
        public string OrganizeByDateFormat { get; set; }
    }

    /// <summary>
    /// Has no DefaultValue attributes, so every flag is written on save. A flag missing from an
    /// older file loads as false, not as the value set in DefaultSettings.
    /// </summary>
    [Serializable]
    public class MainSettings
    {
        [XmlAttribute("DisableAero")]
        public bool DisableAero { get; set; }
        [XmlAttribute("DisableAeroAutomatically")]
        public bool DisableAeroAutomatically { get; set; }
        [XmlAttribute("CheckUpdateOnStartup")]
        public bool CheckUpdateOnStartup { get; set; }
        [XmlAttribute("CheckForBetaUpdate")]
        public bool CheckForBetaUpdate { get; set; }
        [XmlAttribute("ShowExitDialog")]
        public bool ShowExitDialog { get; set; }
        [XmlAttribute("ShowDeleteLayerDialogs")]
        public bool ShowDeleteLayerDialogs { get; set; }
        [XmlAttribute("ShowDeleteCanvasDialogs")]
        public bool ShowDeleteCanvasDialogs { get; set; }
        [XmlAttribute("ShowHardwareSupportWarningDialog")]
        public bool ShowHardwareSupportWarningDialog { get; set; }
        [XmlAttribute("MinimizeToTray")]
        public bool MinimizeToTray { get; set; }
        /// <summary>
        /// The XML attribute name starts in lower case, unlike the property name. Renaming it would
        /// lose stored paths.
        /// </summary>
        [RestartRequired][XmlAttribute("ffmpegLocation")]
        public string FfmpegLocation { get; set; }
        [XmlAttribute("SwitcherEnabled")]
        public bool SwitcherEnabled { get; set; }
        [XmlAttribute("SwitcherUpdateInterval")]
        public int SwitcherUpdateInterval { get; set; }
        [XmlAttribute("HideStreamKey")]
        public bool HideStreamKey { get; set; }
    }

    [Serializable]
    public class BaseLayer : ICloneable
    {
        /// <summary>
        /// XmlSerializer creates layers through this constructor and then sets only the attributes
        /// present, so these values apply to attributes missing from the file.
        /// </summary>
        public BaseLayer()
        {
            Visible = true;
            Locked = false;
            Alpha = 1.0F;
        }

        /// <summary>
        /// Returns LayerName, which is null for a layer that has not been named.
        /// </summary>
        public override string ToString()
        {
            return LayerName;
        }

        [XmlAttribute("LayerName")]
        public string LayerName { get; set; }

        [XmlAttribute("Visible")]
        public bool Visible { get; set; }

        [XmlAttribute("Locked")]
        public bool Locked { get; set; }

        [XmlAttribute("Alpha")]
        public float Alpha { get; set; }

        /// <summary>
        /// Stored as the fraction LayerX of the primary encode profile's width. With width "1280",
        /// LayerX 0.25 reads as 320, and setting 640 stores 0.5. The float cast makes the division
        /// fractional.
        /// </summary>
        [XmlIgnore]
        public int X
        {
            get
            {
                var canvasWidth = Convert.ToInt32(Settings.GetEncodeProfile().Width);
                return (int) Math.Round(LayerX*canvasWidth);
            }
            set
            {
                var canvasWidth = Convert.ToInt32(Settings.GetEncodeProfile().Width);
                LayerX = (float) value/canvasWidth;
            }
        }

        /// <summary>
        /// Same scheme against the profile height: with height "720", LayerY 0.5 reads as 360.
        /// </summary>
        [XmlIgnore]
        public int Y
        {
            get
            {
                var canvasHeight = Convert.ToInt32(Settings.GetEncodeProfile().Height);
                return (int) Math.Round(LayerY*canvasHeight);
            }
            set
            {
                var canvasHeight = Convert.ToInt32(Settings.GetEncodeProfile().Height);
                LayerY = (float) value/canvasHeight;
            }
        }

        /// <summary>
        /// LayerW is a fraction of the canvas width, like LayerX, so changing the encode resolution
        /// rescales every layer.
        /// </summary>
        [XmlIgnore]
        public int Width
        {
            get
            {
                var canvasWidth = Convert.ToInt32(Settings.GetEncodeProfile().Width);
                return (int) Math.Round(LayerW*canvasWidth);
            }
            set
            {
                var canvasWidth = Convert.ToInt32(Settings.GetEncodeProfile().Width);
                LayerW = (float) value/canvasWidth;
            }
        }

        /// <summary>
        /// LayerH is the ratio of the layer's own pixel height to its pixel Width, not a fraction
        /// of the canvas height. With canvas width 1280 and LayerW 0.5, Width is 640, and LayerH
        /// 0.5625 gives 360. The setter divides by the current Width, so set Width before Height.
        /// </summary>
        [XmlIgnore]
        public int Height
        {
            get { return (int) Math.Round(LayerH*Width); }
            set
            {
                LayerH = (float) value/Width;
            }
        }

        [XmlAttribute("LayerX")]
        public float LayerX { get; set; }

        [XmlAttribute("LayerY")]
        public float LayerY { get; set; }

        [XmlAttribute("LayerW")]
        public float LayerW { get; set; }

        [XmlAttribute("LayerH")]
        public float LayerH { get; set; }

        [XmlAttribute("LayerAspectRatio")]
        public float LayerAspectRatio { get; set; }

        /// <summary>
        /// Shallow member-wise copy that keeps the runtime subclass. The layer classes here hold
        /// only value types and strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The base versions return 0 without calling FFsource. Subclasses override Render to add a
        /// layer at its pixel position and Edit to change an existing layer's content, and Edit
        /// passes no position or size.
        /// </summary>
        public virtual int Render(int index)
        {
            return 0;
        }

        public virtual int Edit(int index)
        {
            return 0;
        }
    }

    [Serializable]
    public class LayerTextNowPlaying : BaseLayer
    {
        /// <summary>
        /// Appears to serve as the display name for this layer type.
        /// </summary>
        public const string LayerDisplayName = "Text - Now Playing";

        [XmlAttribute("FontName")]
        public string FontName { get; set; }

        [XmlAttribute("FontSize")]
        public int FontSize { get; set; }

        [XmlAttribute("FontColor")]
        public int FontColor { get; set; }

        [XmlAttribute("OutlineColor")]
        public int OutlineColor { get; set; }

        [XmlAttribute("OutlineSize")]
        public double OutlineSize { get; set; }

        [XmlAttribute("ScrollBackAndForth")]
        public bool ScrollBackAndForth { get; set; }

        [XmlAttribute("FontBold")]
        public bool FontBold { get; set; }

        [XmlAttribute("FontItalic")]
        public bool FontItalic { get; set; }

        [XmlAttribute("ScrollHoldTime")]
        public int ScrollHoldTime { get; set; }

        [XmlAttribute("MediaPlayer")]
        public int MediaPlayer { get; set; }

        [XmlAttribute("ScrollSpeedX")]
        public double ScrollSpeedX { get; set; }

        [XmlAttribute("ScrollSpeedY")]
        public double ScrollSpeedY { get; set; }

        /// <summary>
        /// The XML attribute is spelled "Warp" while the property is Wrap. Changing either name
        /// breaks existing settings files.
        /// </summary>
        [XmlAttribute("Warp")]
        public bool Wrap { get; set; }

        [XmlAttribute("CropW")]
        public int CropW { get; set; }

        [XmlAttribute("CropH")]
        public int CropH { get; set; }

        [XmlAttribute("UseTextFormatting")]
        public bool UseTextFormatting { get; set; }

        [XmlAttribute("TextFormatting")]
        public string TextFormatting { get; set; }

        public override int Render(int index)
        {
            // Builds bit flags: 4 for back-and-forth, 1 for horizontal and 2 for vertical. When
            // both speeds are non-zero, the vertical speed wins. For example, X 1.5, Y -2 and
            // back-and-forth give type 7 with speed -2.
            var iScrollType = 0;
            var lScrollSpeed = ScrollSpeedX;
            if (ScrollBackAndForth)
                iScrollType += 4;
            if (ScrollSpeedX != 0)
                iScrollType += 1;
            if (ScrollSpeedY != 0)
            {
                iScrollType += 2;
                lScrollSpeed = ScrollSpeedY;
            }

            // The formatting template is passed only when UseTextFormatting is set. Otherwise ""
            // is sent, and the stored template is kept but ignored.
            return FFsource.AddLayerTextNowPlaying(index, X, Y, Width, Height,
                iScrollType, (float)lScrollSpeed, ScrollHoldTime, MediaPlayer,
                FontName, (uint)FontColor, (float)OutlineSize, (uint)OutlineColor, FontBold, FontItalic,
                Wrap, CropW, CropH,
                UseTextFormatting ? TextFormatting : "");
        }

        /// <summary>
        /// Repeats Render's scroll computation, so changes to the flag scheme must be made in both
        /// methods.
        /// </summary>
        public override int Edit(int index)
        {
            var iScrollType = 0;
            var lScrollSpeed = ScrollSpeedX;
            if (ScrollBackAndForth)
                iScrollType += 4;
            if (ScrollSpeedX != 0)
                iScrollType += 1;
            if (ScrollSpeedY != 0)
            {
                iScrollType += 2;
                lScrollSpeed = ScrollSpeedY;
            }

            return FFsource.EditLayerTextNowPlaying(index,
                iScrollType, (float)lScrollSpeed, ScrollHoldTime, MediaPlayer,
                FontName, (uint)FontColor, (float)OutlineSize, (uint)OutlineColor, FontBold, FontItalic,
                Wrap, CropW, CropH,
                UseTextFormatting ? TextFormatting : "");
        }
    }

    [Serializable]
    public class LayerText : BaseLayer
    {
        public const string LayerDisplayName = "Text";

        [XmlAttribute("FontName")]
        public string FontName { get; set; }

        /// <summary>
        /// Selects the text source: 1 reads a local file, 2 loads a remote file, and any other
        /// value uses Text.
        /// </summary>
        [XmlAttribute("TextType")]
        public int TextType { get; set; }

        [XmlAttribute("FontColor")]
        public int FontColor { get; set; }

        [XmlAttribute("OutlineColor")]
        public int OutlineColor { get; set; }

        [XmlAttribute("OutlineSize")]
        public double OutlineSize { get; set; }

        [XmlAttribute("ScrollBackAndForth")]
        public bool ScrollBackAndForth { get; set; }

        [XmlAttribute("FontBold")]
        public bool FontBold { get; set; }

        [XmlAttribute("FontItalic")]
        public bool FontItalic { get; set; }

        [XmlAttribute("ScrollHoldTime")]
        public int ScrollHoldTime { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("ScrollSpeedX")]
        public double ScrollSpeedX { get; set; }

        [XmlAttribute("ScrollSpeedY")]
        public double ScrollSpeedY { get; set; }

        [XmlAttribute("Warp")]
        public bool Wrap { get; set; }

        [XmlAttribute("CropW")]
        public int CropW { get; set; }

        [XmlAttribute("CropH")]
        public int CropH { get; set; }

        [XmlAttribute("FileLocation")]
        public string FileLocation { get; set; }

        /// <summary>
        /// The getter is private, so outside code can only set it. Render and Edit overwrite it for
        /// remote text.
        /// </summary>
        [XmlIgnore]
        public string RemoteFileLocation { private get; set; }

        [XmlAttribute("ReloadInterval")]
        public int ReloadInterval { get; set; }

        public override int Render(int index)
        {
            var iScrollType = 0;
            var lScrollSpeed = ScrollSpeedX;
            if (ScrollBackAndForth)
                iScrollType += 4;
            if (ScrollSpeedX != 0)
                iScrollType += 1;
            if (ScrollSpeedY != 0)
            {
                iScrollType += 2;
                lScrollSpeed = ScrollSpeedY;
            }

            var textTypeValue = Text;
            // -1 is the reload timer for literal text. File and remote sources pass ReloadInterval
            // instead.
            var textTimer = -1;

            // A file type with an empty FileLocation falls back to the literal Text with timer -1.
            if (TextType == 1 && !string.IsNullOrEmpty(FileLocation))
            {
                textTypeValue = FileLocation;
                textTimer = ReloadInterval;
            }

            if (TextType == 2)
            {
                // The value returned by RemoteFileFetcher.RemoteFileLoad becomes the text source
                // and is kept in RemoteFileLocation. This branch does not check FileLocation for
                // emptiness.
                RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, ReloadInterval);
                textTypeValue = RemoteFileLocation;
                textTimer = ReloadInterval;
            }

            return FFsource.AddLayerText(index, X, Y, Width, Height,
                iScrollType, (float)lScrollSpeed, ScrollHoldTime, textTypeValue,
                FontName, (uint)FontColor, (float)OutlineSize, (uint)OutlineColor, FontBold, FontItalic,
                Wrap, CropW, CropH, textTimer);
        }

        public override int Edit(int index)
        {
            var iScrollType = 0;
            var lScrollSpeed = ScrollSpeedX;
            if (ScrollBackAndForth)
                iScrollType += 4;
            if (ScrollSpeedX != 0)
                iScrollType += 1;
            if (ScrollSpeedY != 0)
            {
                iScrollType += 2;
                lScrollSpeed = ScrollSpeedY;
            }

            // Same source choice as Render, so the two methods must stay in step.
            var textTypeValue = Text;
            var textTimer = -1;

            if (TextType == 1 && !string.IsNullOrEmpty(FileLocation))
            {
                textTypeValue = FileLocation;
                textTimer = ReloadInterval;
            }

            if (TextType == 2)
            {
                RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, ReloadInterval);
                textTypeValue = RemoteFileLocation;
                textTimer = ReloadInterval;
            }

            return FFsource.EditLayerText(index, iScrollType, (float)lScrollSpeed, ScrollHoldTime, textTypeValue,
                FontName, (uint) FontColor, (float) OutlineSize, (uint) OutlineColor, FontBold, FontItalic,
                Wrap, CropW, CropH, textTimer);
        }
    }

    [Serializable]
    public class Canvas
    {
        public override string ToString()
        {
            return CanvasName;
        }

        [XmlAttribute("CanvasName")]
        public string CanvasName { get; set; }

        /// <summary>
        /// Each layer subclass needs its own XmlArrayItem here. XmlSerializer throws when the list
        /// holds a derived type that is not listed, and the element name decides which class is
        /// created on load.
        /// </summary>
        [XmlArray("LayerList")]
        [XmlArrayItem("Layer", typeof(BaseLayer))]
        [XmlArrayItem("LayerScreen", typeof(LayerScreen))]
        [XmlArrayItem("LayerText", typeof(LayerText))]
        [XmlArrayItem("LayerTextNowPlaying", typeof(LayerTextNowPlaying))]
        [XmlArrayItem("LayerDirectShow", typeof(LayerDirectShow))]
        [XmlArrayItem("LayerImage", typeof(LayerImage))]
        public List<BaseLayer> LayerList { get; set; }

        [XmlElement("Hotkey")]
        public Hotkey Hotkey { get; set; }

        /// <summary>
        /// Saved as a WindowList element containing Window items.
        /// </summary>
        [XmlArray("WindowList")]
        [XmlArrayItem("Window", typeof(Window))]
        public List<Window> WindowList { get; set; }
    }

    [Serializable]
    public class LayerDirectShow : BaseLayer
    {
        public const string LayerDisplayName = "Video Capture Device";

        [XmlAttribute("SourceName")]
        public string SourceName { get; set; }

        [XmlAttribute("SourceWidth")]
        public int SourceWidth { get; set; }

        [XmlAttribute("SourceHeight")]
        public int SourceHeight { get; set; }

        /// <summary>
        /// Stored as decimal in the XML and converted through double to the float that FFsource
        /// takes.
        /// </summary>
        [XmlAttribute("SourceFramerate")]
        public decimal SourceFramerate { get; set; }

        [XmlAttribute("SourcePixelFormat")]
        public string SourcePixelFormat { get; set; }

        [XmlAttribute("SourceInputPin")]
        public int SourceInputPin { get; set; }

        [XmlAttribute("SourceOutputPin")]
        public int SourceOutputPin { get; set; }

        [XmlAttribute("SourceFlipHorizontal")]
        public bool SourceFlipHorizontal { get; set; }

        [XmlAttribute("SourceFlipVertical")]
        public bool SourceFlipVertical { get; set; }

        public override int Render(int index)
        {
            return FFsource.AddLayerDirectShow(index, X, Y, Width, Height,
                SourceName,
                SourceWidth,
                SourceHeight,
                (float)Convert.ToDouble(SourceFramerate),
                SourcePixelFormat,
                SourceFlipHorizontal,
                SourceFlipVertical);
        }

        public override int Edit(int index)
        {
            return FFsource.EditLayerDirectShow(index,
                SourceName,
                SourceWidth,
                SourceHeight,
                (float)Convert.ToDouble(SourceFramerate),
                SourcePixelFormat,
                SourceFlipHorizontal,
                SourceFlipVertical);
        }
    }

    [Serializable]
    public class LayerImage : BaseLayer
    {
        public const string LayerDisplayName = "Image";

        [XmlAttribute("ImageType")]
        public int ImageType { get; set; }

        [XmlAttribute("FileLocation")]
        public string FileLocation { get; set; }

        [XmlIgnore]
        public string RemoteFileLocation { private get; set; }

        [XmlAttribute("ReloadInterval")]
        public int ReloadInterval { get; set; }

        [XmlAttribute("IgnoreAlpha")]
        public bool IgnoreAlpha { get; set; }

        public override int Render(int index)
        {
            // For ImageType 2 the path comes from RemoteFileFetcher. For every other type
            // FileLocation is passed unchanged.
            var fileLocation = FileLocation;
            if (ImageType == 1 && !string.IsNullOrEmpty(FileLocation))
            {
                fileLocation = FileLocation;
            }

            if (ImageType == 2)
            {
                RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, ReloadInterval);
                fileLocation = RemoteFileLocation;
            }

            // The last argument is true for every ImageType except 1.
            return FFsource.AddLayerImage(index, X, Y, Width, Height, fileLocation, IgnoreAlpha, ReloadInterval,
                ImageType != 1);
        }

        public override int Edit(int index)
        {
            // Same path choice as Render.
            var fileLocation = FileLocation;
            if (ImageType == 1 && !string.IsNullOrEmpty(FileLocation))
                fileLocation = FileLocation;
            if (ImageType == 2)
            {
                RemoteFileLocation = RemoteFileFetcher.RemoteFileLoad(FileLocation, ReloadInterval);
                fileLocation = RemoteFileLocation;
            }

            return FFsource.EditLayerImage(index, fileLocation, IgnoreAlpha, ReloadInterval, ImageType != 1);
        }
    }

    [Serializable]
    public class LayerScreen : BaseLayer
    {
        public const string LayerDisplayName = "Screen";

        [XmlAttribute("CaptureType")]
        public int CaptureType { get; set; }

        [XmlAttribute("RegionLeft")]
        public int RegionLeft { get; set; }

        [XmlAttribute("RegionTop")]
        public int RegionTop { get; set; }

        [XmlAttribute("RegionRight")]
        public int RegionRight { get; set; }

        [XmlAttribute("RegionBottom")]
        public int RegionBottom { get; set; }

        [XmlAttribute("WindowName")]
        public string WindowName { get; set; }

        [XmlAttribute("WindowProcessName")]
        public string WindowProcessName { get; set; }

        [XmlAttribute("WindowClientArea")]
        public bool WindowClientArea { get; set; }

        [XmlAttribute("WindowAsRegion")]
        public bool WindowAsRegion { get; set; }

        [XmlAttribute("CaptureCursor")]
        public bool CaptureCursor { get; set; }

        [XmlAttribute("CaptureLayered")]
        public bool CaptureLayered { get; set; }

        /// <summary>
        /// Render passes the layer's pixel position and size, while Edit sends only the capture
        /// settings.
        /// </summary>
        public override int Render(int index)
        {
            return FFsource.AddLayerScreen(index, X, Y, Width, Height, CaptureType, -1, RegionLeft,
                RegionTop, RegionRight, RegionBottom, WindowName, WindowProcessName, CaptureCursor,
                WindowClientArea,
                CaptureLayered, WindowAsRegion);
        }

        public override int Edit(int index)
        {
            return FFsource.EditLayerScreen(index, CaptureType, -1, RegionLeft,
                RegionTop, RegionRight, RegionBottom, WindowName, WindowProcessName, CaptureCursor,
                WindowClientArea,
                CaptureLayered, WindowAsRegion);
        }
    }

    /// <summary>
    /// A named set of canvases. EditorCanvas and OutputCanvas select canvases by CanvasName, not by
    /// index, so renaming a canvas must update them.
    /// </summary>
    [Serializable]
    public class Presentation
    {
        public override string ToString()
        {
            return PresentationName;
        }

        [XmlAttribute("PresentationName")]
        public string PresentationName { get; set; }

        [XmlAttribute("EditorCanvas")]
        public string EditorCanvas { get; set; }

        [XmlAttribute("OutputCanvas")]
        public string OutputCanvas { get; set; }

        [XmlAttribute("EnablePreview")]
        public bool EnablePreview { get; set; }

        [XmlAttribute("EnablePreviewOverstretching")]
        public bool EnablePreviewOverstretching { get; set; }

        [XmlAttribute("EnableSnapping")]
        public bool EnableSnapping { get; set; }

        /// <summary>
        /// Canvases are written as repeated Canvas elements directly inside the presentation, with
        /// no wrapper. When there are none the list can load as null, which LoadSettings replaces
        /// with an empty list.
        /// </summary>
        [XmlElement("Canvas", typeof (Canvas))]
        public List<Canvas> CanvasList { get; set; }
    }

    /// <summary>
    /// The root element is "Settings". Both IsSettingsFile and LoadSettings depend on that name.
    /// </summary>
    [Serializable, XmlRoot("Settings")]
    public class SettingClass
    {
        [XmlElement("MainSettings")]
        public MainSettings Main { get; set; }

        [XmlElement("CaptureSettings")]
        public CaptureSettings Capture { get; set; }

        [XmlElement("SessionSettings")]
        public SessionSettings Session { get; set; }

        [XmlArray("Services")]
        [XmlArrayItem("Service", typeof(ServiceProfile))]
        public List<ServiceProfile> ServiceProfileList { get; set; }

        [XmlArray("Encodes")]
        [XmlArrayItem("Encode", typeof(EncodeProfile))]
        public List<EncodeProfile> EncodeProfileList { get; set; }

        [XmlArray("Hotkeys")]
        [XmlArrayItem("Hotkey", typeof(Hotkey))]
        public List<Hotkey> HotKeyList { get; set; }

        [XmlArray("Presentations")]
        [XmlArrayItem("Presentation", typeof(Presentation))]
        public List<Presentation> PresentationList { get; set; }

        /// <summary>
        /// Overwritten by SaveSettings on every save.
        /// </summary>
        [XmlAttribute("SettingsVersion")]
        public string SettingsVersion { get; set; }
    }

    /// <summary>
    /// An OAuth token as the token endpoint returns it; expires_in holds the expiry in ticks once
    /// stored.
    /// </summary>
    [Serializable]
    public class SecurityToken
    {
        /// <summary>
        /// These carry no XML attributes, so they are written as child elements whose names match
        /// the property names exactly.
        /// </summary>
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public long expires_in { get; set; }
    }

    [Serializable]
    public class CaptureSettings
    {
        /// <summary>
        /// LoadSettings turns a missing value into "".
        /// </summary>
        [XmlAttribute("VideoAdapter"), RestartRequired]
        public string VideoAdapter { get; set; }
        [XmlAttribute("VideoInput"), RestartRequired]
        public string VideoInput { get; set; }
        [XmlAttribute("VideoShift"), RestartRequired]
        public int VideoShift { get; set; }
        [XmlAttribute("AudioInput"), RestartRequired]
        public string AudioInput { get; set; }
        [XmlAttribute("AudioShift"), RestartRequired]
        public int AudioShift { get; set; }
        [XmlAttribute("AudioBoost")]
        public int AudioBoost { get; set; }
        /// <summary>
        /// DefaultSettings sets this to 10, but a file without the attribute loads it as 0, because
        /// only the constructor default applies.
        /// </summary>
        [XmlAttribute("AudioLevel")]
        public int AudioLevel { get; set; }
        [XmlAttribute("AudioMute")]
        public bool AudioMute { get; set; }
        [XmlAttribute("MicInput"), RestartRequired]
        public string MicInput { get; set; }
        [XmlAttribute("MicId"), RestartRequired]
        public int MicId { get; set; }
        [XmlAttribute("Id"), RestartRequired]
        public int Id { get; set; }
        [XmlAttribute("MicShift"), RestartRequired]
        public int MicShift { get; set; }
        [XmlAttribute("MicBoost")]
        public int MicBoost { get; set; }
        /// <summary>
        /// DefaultSettings sets this to 10. A file without the attribute loads 0, as with
        /// AudioLevel.
        /// </summary>
        [XmlAttribute("MicLevel")]
        public int MicLevel { get; set; }
        [XmlAttribute("MicMute")]
        public bool MicMute { get; set; }
        [XmlAttribute("PushToTalk")]
        public bool PushToTalk { get; set; }
        [XmlAttribute("PushToTalkDelay")]
        public int PushToTalkDelay { get; set; }
        [XmlAttribute("MicForceMono"), RestartRequired]
        public bool MicForceMono { get; set; }
    }

    [Serializable]
    public class Hotkey
    {
        /// <summary>
        /// Written as the upper-case attribute "ID". Its value must equal the hotkey's position in
        /// HotKeyList, or LoadSettings replaces the whole list.
        /// </summary>
        [XmlAttribute("ID")]
        public int Id { get; set; }
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("Description")]
        public string Description { get; set; }
        [XmlAttribute("Key")]
        public string Key { get; set; }
        [XmlAttribute("ModKey")]
        public string ModKey { get; set; }
        [XmlAttribute("AltKey")]
        public string AltKey { get; set; }
        [XmlAttribute("AltModKey")]
        public string AltModKey { get; set; }
    }
}
