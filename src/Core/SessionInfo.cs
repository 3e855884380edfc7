using System;
using System.Collections.Generic;
using System.Linq;

namespace FFsplit.Core
{
    public class SessionInfo
    {
        private readonly string[] _matchstrings = new[] { "frame=", "fps=", "q=", "size=", "time=", "bitrate=" };
        private readonly List<string> _ignoreList;
        public string EncoderFull = "";
        public readonly List<FFmpegData> EncoderData = new List<FFmpegData>();
        public bool IsLive;
        public string StreamerFull = "";
        public readonly List<FFmpegData> StreamerData = new List<FFmpegData>();
        public int TargetStreamDelay;
        private List<string> _sensitiveData = new List<string>();

        /// <param name="ignoreStringList">List of strings to be ignored for the logging process</param>
        public SessionInfo(List<string> ignoreStringList)
        {
            _ignoreList = ignoreStringList;
            EncoderData.Insert(0, new FFmpegData());
            EncoderData.Insert(0, new FFmpegData());
            StreamerData.Insert(0, new FFmpegData());
            StreamerData.Insert(0, new FFmpegData());

            var stream = Settings.Current.ServiceProfileList.Where(service => service.StreamKey != null).Select(service => service.StreamKey).ToList();
            var actualserv = Settings.Current.ServiceProfileList.Where(service => service.Service == "Custom").Select(service => service.Server).ToList();
            _sensitiveData.AddRange(stream);
            _sensitiveData.AddRange(actualserv);
        }

        public uint AverageBitRate
        {
            get { return StreamerData[0].BitrateAverage; }
        }

        public float AverageFrameRate
        {
            get { return StreamerData[0].FramerateAverage; }
        }

        /// <summary>
        /// Approximated by taking the last two entries in the FFMPEG stream out data and calculate the bitrate in bits per second.
        /// </summary>
        public int CurrentBitRate
        {
            get
            {
                FFmpegData current = StreamerData[0];
                FFmpegData previous = StreamerData[1];

                ulong bitrate;
                try
                {
                    bitrate = ((current.TotalBandwidth - previous.TotalBandwidth) * 8000) / (ulong)((current.TimeElapsed - previous.TimeElapsed).TotalMilliseconds);
                }
                catch
                {
                    bitrate = 0;
                }

                return (int)Math.Round((double)bitrate);
            }
        }

        /// <summary>
        /// Approximated by taking the last two entries in the FFMPEG stream out data and calculate the fps.
        /// </summary>
        public int CurrentFrameRate
        {
            get
            {
                FFmpegData current = StreamerData[0];
                FFmpegData previous = StreamerData[1];
                int fps;
                try
                {
                    fps = (current.TotalFrames - previous.TotalFrames) * 1000 / (int)(current.TimeElapsed - previous.TimeElapsed).TotalMilliseconds;
                }
                catch
                {
                    fps = 0;
                }

                return (int)Math.Round((double)fps);
            }
        }

        public TimeSpan StreamDelay
        {
            get { return EncoderData[0].TimeElapsed - StreamerData[0].TimeElapsed; }
        }

        private bool IsValidFFmpegData(string data)
        {
            return _matchstrings.Aggregate(true, (current, matchstring) => current && data.Contains(matchstring));
        }

        public FFmpegData ParseFFmpegData(string data)
        {
            if (!IsValidFFmpegData(data))
            {
                return null;
            }

            string[] elaborateList = data.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
            var specificelements = elaborateList.SelectMany(s => s.Split(new[] {'='}, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            var tempdata = new FFmpegData();

            for (int i = 0; i < specificelements.Length; i += 2)
            {
                string leftValue = specificelements[i];
                string rightValue = specificelements[i + 1];
                switch (leftValue)
                {
                    case "frame":
                        tempdata.TotalFrames = Convert.ToInt32(rightValue);
                        break;
                    case "fps":
                        tempdata.FramerateCurrent = Convert.ToInt32(float.Parse(rightValue));
                        break;
                    case "q":
                        tempdata.QIndex = float.Parse(rightValue);
                        break;
                    case "size":
                        tempdata.TotalBandwidth = Convert.ToUInt64(rightValue.Substring(0, rightValue.Length - 2));
                        break;
                    case "time":
                        tempdata.TimeElapsed = TimeSpan.Parse(rightValue);
                        break;
                    case "bitrate":
                        string substring = rightValue.Substring(0, rightValue.Length - 7);
                        var resultfloat = float.Parse(substring);
                        tempdata.BitrateCurrent = Convert.ToUInt64(resultfloat);
                        break;
                    case "dup":
                        tempdata.DuplicateFrames = Convert.ToInt32(rightValue);
                        break;
                    case "drop":
                        tempdata.FramesDroppedTotal = Convert.ToInt32(rightValue);
                        break;
                }
            }

            return tempdata;
        }

        public void EncoderErrorReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(e.Data))
                {
                    return;
                }

                if (!IsValidFFmpegData(e.Data))
                {
                    EncoderFull += e.Data;
                    LogSensitive("E: " + e.Data, Log.Type.Default);
                    return;
                }

                if (Settings.Raw)
                {
                    LogSensitive("E: " + e.Data, Log.Type.FFmpeg);
                }

                FFmpegData fFmpegData = ParseFFmpegData(e.Data);
                EncoderData.Insert(0, fFmpegData);
            }
            catch (Exception ex)
            {
                Log.Add("Error while parsing FFmpeg information (encoder)", ex, Log.Type.Error);
            }
        }

        public void StreamerErrorReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(e.Data))
                {
                    return;
                }

                if (!IsValidFFmpegData(e.Data))
                {
                    StreamerFull += e.Data;

                    string truncatedData = e.Data;
                    foreach (var ignoredString in _ignoreList)
                    {
                        truncatedData = truncatedData.Replace(ignoredString, "/******");
                    }

                    if (string.IsNullOrEmpty(truncatedData)) truncatedData = e.Data;
                    LogSensitive("S: " + truncatedData, Log.Type.Default);
                    return;
                }

                IsLive = true; //if frames are received from the streamer, set status to live.
                if (Settings.Raw)
                {
                    LogSensitive("S: " + e.Data, Log.Type.Default);
                }

                FFmpegData fFmpegData = ParseFFmpegData(e.Data);
                StreamerData.Insert(0, fFmpegData);
            }
            catch (Exception ex)
            {
                Log.Add("Error while parsing FFmpeg information (streamer)", ex, Log.Type.Error);
            }
        }

        public void LogSensitive(string message, Log.Type logtype = Log.Type.Default)
        {
            foreach (string entry in _sensitiveData)
            {
                if (message.Contains(entry))
                {
                    message = message.Replace(entry, "***REMOVED***");
                }
            }

            Log.Add(message, logtype);
        }

        public class FFmpegData
        {
            public uint FramerateAverage
            {
                get { return (uint)Math.Round(TotalFrames / TimeElapsed.TotalSeconds); }
            }

            public int FramerateCurrent { get; set; }
            public int TotalFrames { get; set; }
            public uint BitrateAverage { get { return (uint)Math.Round(TotalBandwidth / TimeElapsed.TotalSeconds) * 8; } }
            public ulong BitrateCurrent { get; set; }
            public int FramesDroppedTotal { get; set; }

            public float FramesDroppedPercentage
            {
                get { return (float)FramesDroppedTotal / (float)TotalFrames * 100f; }
            }

            public string FramesDroppedAsString
            {
                get
                {
                    string dropped = FramesDroppedPercentage.ToString("0.#");
                    if (dropped == "NaN")
                    {
                        dropped = "0";
                    }
                    return FramesDroppedTotal + " (" + dropped + "%)";
                }
            }
            public int DuplicateFrames { get; set; }
            public TimeSpan TimeElapsed { get; set; }

            public string TimeElapsedAsString
            {
                get
                {
                    if (TimeElapsed.TotalMinutes < 1)
                    {
                        return string.Format("{0}s", TimeElapsed.Seconds);
                    }

                    if (TimeElapsed.TotalHours < 1)
                    {
                        return string.Format("{0}m {1:D2}s", TimeElapsed.Minutes, TimeElapsed.Seconds);
                    }

                    if (TimeElapsed.TotalDays < 1)
                    {
                        return string.Format("{0}h {1:D2}m {2:D2}s", (int)TimeElapsed.TotalHours, TimeElapsed.Minutes, TimeElapsed.Seconds);
                    }

                    return string.Format("{0}d {1:D2}h {2:D2}m {3:D2}s", (int)TimeElapsed.TotalDays, TimeElapsed.Hours, TimeElapsed.Minutes, TimeElapsed.Seconds);
                }
            }

            public float QIndex { get; set; }
            public ulong TotalBandwidth { get; set; }

            public string TotalBandwdithAsString
            {
                get
                {
                    if (TotalBandwidth < 1024)
                    {
                        return TotalBandwidth + " KB";
                    }

                    if (TotalBandwidth < 1048576)
                    {
                        var tmp = (float)TotalBandwidth / Convert.ToSingle(1024);
                        string num = tmp.ToString("#.##");
                        return num + " MB";
                    }
                    else
                    {
                        var tmp = (float)TotalBandwidth / Convert.ToSingle(1048576);
                        string num = tmp.ToString("#.##");
                        return num + " GB";
                    }
                }
            }
        }
    }
}
