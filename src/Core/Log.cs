using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FFsplit.Forms;

namespace FFsplit.Core
{
    public static class Log
    {
        public enum Type
        {
            Default,
            Error,
            FFmpeg
        }

        public class Entry
        {
            public string LogTime;
            public string Message;
            public Type Type;
        }

        private static LogViewer _logview;
        public static readonly List<Entry> LogList = new List<Entry>();

        public static void Add(string message, Type logtype = Type.Default)
        {
            DateTime timestamp = DateTime.Now;
            string logTime = timestamp.ToString("HH:mm:ss");
            var entry = new Entry
            {
                LogTime = logTime,
                Message = message,
                Type = logtype
            };
            LogList.Add(entry);
            Send(entry.Message);
        }

        public static void Add(string message, Exception exception, Type logtype = Type.Error)
        {
            DateTime timestamp = DateTime.Now;
            string logTime = timestamp.ToString("HH:mm:ss");
            string[] fullstacktrace = exception.StackTrace.Split('\n');
            string stacktrace = fullstacktrace[fullstacktrace.Length-1].TrimStart(' ').Remove(0, 3);

            var details = string.Format(
                "Error type: {0}\n" +
                "Message:    {1}\n" +
                "Error in:   {2}",
                exception.GetType(), exception.Message, stacktrace
                );

            var fullmessage = string.Empty;
            fullmessage += CreateHeader(message);
            fullmessage += details + '\n';

            var entry = new Entry
            {
                LogTime = logTime,
                Message = fullmessage,
                Type = logtype
            };
            LogList.Add(entry);
            Send(entry.Message);
        }

        public static string CreateHeader(string message)
        {
            string header = string.Empty;
            string lineDash = string.Empty;
            for (int i = 0; i < message.Length; i++)
            {
                lineDash += "-";
            }
            header += lineDash + '\n';
            header += message + '\n';
            header += lineDash + '\n';
            return header;
        }

        private static void Send(string message)
        {
            var sep = new[] {'\n', '\r'};
            var col = message.Split(sep);
            foreach (var m in col)
            {
                FFsource.LogOutput(m);
            }
        }

        public static void Show()
        {
            if (_logview == null || _logview.IsDisposed)
            {
                _logview = new LogViewer();
            }
            _logview.Show();
            _logview.Activate();
        }

        /// <summary>
        /// Get the session settings in a human readable format - for logging purposes
        /// </summary>
        /// <returns>A human readable string containing the current session settings.</returns>
        public static string GetShortSessionSettings()
        {
            if (Settings.Current == null)
            {
                return "";
            }

            EncodeProfile encode = Settings.Current.EncodeProfileList[Settings.Current.Session.PrimaryEncodeProfile];

            var output = "";
            output += string.Format("[{0}]\n\n",                   encode.Name);
            output += string.Format("Bitrate Mode:      {0}\n",    encode.BitrateMode);
            output += string.Format("Resolution:        {0} x {1}\n", encode.Width, encode.Height);
            output += string.Format("Bitrate:           {0}\n",    encode.VideoBitrate);
            output += string.Format("Framerate:         {0}\n",    encode.Framerate);
            if (encode.BitrateMode == "VBR")
            {
                output += string.Format("Quality:           {0}\n", encode.Quality);
            }
            output += string.Format("Audio Format:      {0}\n",    encode.AudioFormat);
            output += string.Format("Audio Bitrate:     {0}\n",    encode.AudioBitrate);
            output += string.Format("Audio Channels:    {0}\n",    encode.Channels);
            if (encode.ExpertMode)
            {
                output += string.Format("Encode Preset:     {0}\n", encode.EncodePreset);
                output += string.Format("FFmpeg Options:    {0}\n", encode.FFmpegOptions);
                output += string.Format("Drop Frames:       {0}\n", encode.DropFrames);
                output += string.Format("OpenCL Accel.:     {0}\n", encode.OpenCLAcceleration);
            }
            output += "\n";

            foreach (ServiceProfile service in Settings.Current.ServiceProfileList)
            {
                if (service.Active)
                {
                    output += string.Format("[{0}]\n\n",                service.ProfileName);
                    output += string.Format("Type:              {0}\n", service.Service);
                    if (service.Service.Contains("Local Recording"))
                    {
                        output += string.Format("Save Path:         {0}\n", service.SavePath);
                        output += string.Format("File Format:       {0}\n", service.FileFormat);
                    }
                    else if (!service.Service.Contains("Custom"))
                    {
                        output += string.Format("Server:            {0}\n", service.Server);
                    }

                    switch (service.OutputType)
                    {
                        case 1:
                            output += string.Format("Output Type:       {0}\n", "Video only");
                            break;
                        case 2:
                            output += string.Format("Output Type:       {0}\n", "Audio only");
                            break;
                    }
                    output += "\n";
                }
            }

            output += "[Capture]\n\n";
            output += string.Format("Video Adapter:     {0}\n", Settings.Current.Capture.VideoAdapter);
            output += string.Format("Audio:             {0}\n", Settings.Current.Capture.AudioInput);
            output += string.Format("Microphone:        {0}\n", Settings.Current.Capture.MicInput);
            if (Settings.Current.Capture.VideoShift != 0)
            {
                output += string.Format("Video Timeshift:   {0}ms\n", Settings.Current.Capture.VideoShift);
            }
            if (Settings.Current.Capture.AudioShift != 0)
            {
                output += string.Format("Audio Timeshift:   {0}ms\n", Settings.Current.Capture.AudioShift);
            }
            if (Settings.Current.Capture.MicShift != 0)
            {
                output += string.Format("Mic Timeshift:     {0}ms\n", Settings.Current.Capture.MicShift);
            }
            output += string.Format("Audio Boost:       {0}%\n", Settings.Current.Capture.AudioBoost * 100);
            output += string.Format("Mic Boost:         {0}%\n", Settings.Current.Capture.MicBoost * 100);
            output += "\n";

            output += "[Other]\n\n";
            if (Aero.Supported)
            {
                if (Settings.Current.Main.DisableAeroAutomatically && !Settings.Current.Main.DisableAero)
                {
                    output += "Disable Aero:      Auto\n";
                } else
                {
                    output += string.Format("Disable Aero:      {0}\n", Settings.Current.Main.DisableAero);
                }
            }
            output += string.Format("Latest FFmpeg:     {0}\n", Settings.FFmpegLatestVersion);
            if (Settings.Current.Session.Delay != 0)
            {
                output += string.Format("Session Delay:     {0}\n", Settings.Current.Session.Delay);
            }
            return output;
        }

        /// <summary>
        /// Grab the layer list as a human readable string.
        /// </summary>
        /// <returns>Human readable layer list</returns>
        public static string GetShortPresentation()
        {
            if (Settings.Current == null) return null;
            var result = "[Presentation]\n\n";
            List<Canvas> list = Settings.Current.PresentationList[0].CanvasList;
            foreach (Canvas canvas in list)
            {
                result += "- " + canvas.CanvasName + "\n";
                foreach (BaseLayer layer in canvas.LayerList)
                {
                    var screen = layer as LayerScreen;
                    if (screen != null)
                    {
                        string captureType;
                        switch (screen.CaptureType)
                        {
                            case 1:
                                captureType = "Monitor";
                                break;
                            case 2:
                                captureType = "Region";
                                break;
                            case 3:
                                captureType = "Window";
                                break;
                            default:
                                captureType = "Unknown";
                                break;
                        }
                        result += string.Format("   + LayerScreen - {0} \n", captureType);
                    }
                    else
                    {
                        result += "   + " + layer.GetType().ToString().Split('.')[2] + "\n";
                    }
                }
                result += "\n";
            }
            return result;
        }

        /// <summary>
        /// Grab all the logs. This retries several times when it fails grabbing all the logs.
        /// </summary>
        /// <returns>The entire log, including startup settings.</returns>
        public static string CreateDebugLog()
        {
            if (!Settings.StartPressed)
            {
                Send("\n");
                Send(GetShortSessionSettings() + "\n");
                Send(GetShortPresentation() + "\n");
                Settings.StartPressed = true;
            }

            int retry = 0;
            string debugLog = "";

            string fin = "";
            while (string.IsNullOrEmpty(debugLog) && retry < 10)
            {
                try
                {
                    debugLog = "";
                    using (var fs = System.IO.File.Open(Global.LogFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    using (var sr = new System.IO.StreamReader(fs))
                    {
                        debugLog = sr.ReadToEnd();
                    }
                    fin = debugLog;
                }
                catch (Exception ex)
                {
                    Add("Something went wonko with saving the debug log, retrying", ex, Type.Error);
                    Console.WriteLine("Something went wonko with saving the debug log, retrying: " + ex);
                    retry++;
                    continue;
                }

                break;
            }

            return retry >= 10 ? "Error!" : fin;
        }
    }
}
