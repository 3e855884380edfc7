/*
 * Parses FFmpeg console lines from two processes, an encoder and a streamer, into live session
 * statistics. Each process's output and error events go through one shared handler per process. A
 * line holding frame=, q= and kbits/s counts as a progress line and is cut apart by the text
 * between its key markers. Any other line is appended to a full transcript and logged. The
 * streamer handler needs at least one encoder progress line first, because stream delay is encoder
 * time minus streamer time; the Print methods format the stored counters for display.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;


namespace FFsplit.Classes
{
    public class SessionInfo
    {
        public int AverageBitRate;
        public float AverageFrameRate;
        public int CurrentBitRate;
        public int CurrentFrameRate;

        public string EncoderFull = "";
        public float FramesDroppedPercentage;
        public bool IsLive;


        private readonly List<string> _ignoreList;
        /// <summary>
        /// Last streamer output size in kB, read from size= or, on the summary line, Lsize=.
        /// </summary>
        private ulong _bandwidth;
        /// <summary>
        /// Encoder time text, shared with the streamer handler to compute stream delay.
        /// </summary>
        private string _encoderTime;
        private ulong _framesDropped;

        private ulong _framesEncoded = 1;
        /// <summary>
        /// The streamer progress line from two updates back and the one just before it; current
        /// rates are measured against the older one, so each rate spans two intervals.
        /// </summary>
        private string _lastlastoutput;
        private string _lastoutput;
        private TimeSpan _length = TimeSpan.FromSeconds(0);
        private TimeSpan _oldLength = TimeSpan.FromSeconds(0);
        public float QIndex;

        public TimeSpan StreamDelay = TimeSpan.FromSeconds(0);
        private TimeSpan _streamerLength = TimeSpan.FromSeconds(0);
        public string StreamerFull = "";

        public int TargetFrameRate;
        public int TargetStreamDelay;

        public SessionInfo(List<string> ignoreStringList)
        {
            _ignoreList = ignoreStringList;
        }

        public void EncoderOutputReceived(object sender, DataReceivedEventArgs e)
        {
            EncoderErrorReceived(sender, e);
        }

        public void EncoderErrorReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(e.Data)) return;
                if (e.Data.IndexOf("frame=") != -1 && e.Data.IndexOf("q=") != -1 && e.Data.IndexOf("kbits/s") != -1)
                {
                    // So its data (and progress)
                    if (Settings.Raw) Log.Add("E: " + e.Data, Log.Type.FFmpeg);
                    // Time is the text between time= and bitrate=, such as 00:01:05.20, which is
                    // later parsed as a TimeSpan.
                    _encoderTime = e.Data.Substring(e.Data.IndexOf("time=") + "time=".Length,
                        e.Data.IndexOf("bitrate=") - "time=".Length - e.Data.IndexOf("time="));
                    String str = e.Data.Substring(e.Data.IndexOf("frame=") + "frame=".Length,
                        e.Data.IndexOf("fps=") - "frame=".Length);
                    String str2 = null;
                    String str3 = null;
                    if (e.Data.IndexOf("dup=") != -1 && e.Data.IndexOf("drop=") != -1)
                    {
                        str2 = e.Data.Substring(e.Data.IndexOf("dup=") + "dup=".Length,
                            e.Data.IndexOf("drop=") - "dup=".Length - e.Data.IndexOf("dup="));
                        str3 = e.Data.Substring(e.Data.IndexOf("drop=") + "drop=".Length);
                    }

                    _framesEncoded = Convert.ToUInt64(str);
                    _oldLength = _length;
                    _length = TimeSpan.Parse(_encoderTime);
                    UInt32 dups = 0;
                    UInt32 drops = 0;
                    if (!String.IsNullOrEmpty(str2)) dups = Convert.ToUInt32(str2);
                    if (!String.IsNullOrEmpty(str3)) drops = Convert.ToUInt32(str3);
                    // Duplicated and dropped frames are summed, and a zero sum leaves the previous
                    // count in place, so the count only changes on a nonzero reading.
                    drops += dups;
                    if (drops != 0) _framesDropped = drops;
                    // For example, 30 dropped of 3000 encoded gives 1 percent.
                    FramesDroppedPercentage = _framesDropped/(float) _framesEncoded*100;
                    // The final summary line carries Lsize= and stops here, so QIndex keeps its
                    // last value.
                    if (e.Data.IndexOf("Lsize=") != -1) return;
                    var tempStr = e.Data.Substring(e.Data.IndexOf("q=") + "q=".Length,
                        e.Data.IndexOf("size=") - "q=".Length - e.Data.IndexOf("q="));
                    // Invariant culture lets a decimal point parse whatever the system locale is.
                    QIndex = Convert.ToSingle(tempStr, CultureInfo.InvariantCulture);
                }
                else
                {
                    // Non-progress text such as headers and errors is accumulated without
                    // separators.
                    EncoderFull += e.Data;
                    Log.Add("E: " + e.Data, Log.Type.Default);
                }
            }
            catch (Exception ex)
            {
                // A parse failure is logged and the line skipped; fields assigned before the
                // failure keep their new values.
                Log.Add("Error while parsing FFmpeg information", ex, Log.Type.Error);
            }
        }

        public void StreamerOutputReceived(object sender, DataReceivedEventArgs e)
        {
            StreamerErrorReceived(sender, e);
        }
        public void StreamerErrorReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(e.Data)) return;
                if (e.Data != null && (e.Data.IndexOf("frame=") != -1 && e.Data.IndexOf("q=") != -1 && e.Data.IndexOf("kbits/s") != -1))
                {
                    IsLive = true;
                    if (Settings.Raw) Log.Add("S: " + e.Data, Log.Type.Default);
                    String temp = e.Data.Substring(e.Data.IndexOf("time=") + "time=".Length, e.Data.IndexOf("bitrate=") - "time=".Length - e.Data.IndexOf("time="));
                    String temp2 = e.Data.Substring(e.Data.IndexOf("frame=") + "frame=".Length, e.Data.IndexOf("fps=") - "frame=".Length);
                    String temp3 = e.Data.Substring(e.Data.IndexOf("size=") + "size=".Length, e.Data.IndexOf("kB time=") - "size=".Length - e.Data.IndexOf("size="));
                    // Until two earlier progress lines exist, the baseline is zero time, frames
                    // and size, so the first current rates are averages from the start.
                    var oldtime = "00:00:00.00";
                    var oldframe = "0";
                    var oldsize = "0";

                    if (_lastlastoutput != null)
                    {
                        oldtime = _lastlastoutput.Substring(_lastlastoutput.IndexOf("time=") + "time=".Length, _lastlastoutput.IndexOf("bitrate=") - "time=".Length - _lastlastoutput.IndexOf("time="));
                        oldframe = _lastlastoutput.Substring(_lastlastoutput.LastIndexOf("frame=", StringComparison.Ordinal) + "frame=".Length, _lastlastoutput.IndexOf("fps=") - "frame=".Length);
                        oldsize = _lastlastoutput.Substring(_lastlastoutput.IndexOf("size=") + "size=".Length, _lastlastoutput.IndexOf("kB time=") - "size=".Length - _lastlastoutput.IndexOf("size="));
                    }

                    if (e.Data.IndexOf("Lsize=") != -1) //Session end information
                    {
                        // The summary line reports total size after Lsize=, which replaces the
                        // size= value.
                        temp3 = e.Data.Substring(e.Data.IndexOf("Lsize=") + "Lsize=".Length, e.Data.IndexOf("kB time=") - "Lsize=".Length - e.Data.IndexOf("Lsize="));
                    }

                    _streamerLength = TimeSpan.Parse(temp);
                    // While no encoder progress line has set _encoderTime, this parse throws and
                    // the catch logs it.
                    StreamDelay = TimeSpan.Parse(_encoderTime) - _streamerLength;

                    var timedif = TimeSpan.Parse(temp) - TimeSpan.Parse(oldtime);

                    // Example: 3000 frames now and 2940 two lines back, 2000 ms apart, gives 60 ×
                    // 1000 / 2000 = 30 fps. The next line turns the kB difference into kbit/s, so
                    // 500 kB over 2000 ms gives 2000.
                    CurrentFrameRate = (int)(((Convert.ToUInt64(temp2) - Convert.ToUInt64(oldframe)) * 1000) / Convert.ToSingle(timedif.TotalMilliseconds));
                    CurrentBitRate = (int)(((Convert.ToUInt64(temp3) - Convert.ToUInt64(oldsize)) * 8000) / Convert.ToSingle(timedif.TotalMilliseconds));
                    // Averages divide totals by the whole streamer time; size in kB times 8 gives
                    // kbit.
                    AverageFrameRate = Convert.ToUInt64(temp2) / Convert.ToSingle(_streamerLength.TotalSeconds);
                    AverageBitRate = (int)((Convert.ToUInt64(temp3) * 8) / Convert.ToSingle(_streamerLength.TotalSeconds));

                    _bandwidth = Convert.ToUInt64(temp3);
                    // The history shifts only after a successful parse, so a failed line never
                    // becomes a baseline.
                    _lastlastoutput = _lastoutput;
                    _lastoutput = e.Data;
                }
                else
                {
                    StreamerFull += e.Data;
                    string display = e.Data;
                    // Each ignore string is masked in the displayed copy only.
                    foreach (string search in _ignoreList)
                        display = display.Replace(search, "/******");
                    // If masking leaves nothing, the raw line is logged instead.
                    if (String.IsNullOrEmpty(display))
                        display = e.Data;
                    Log.Add("S: " + display, Log.Type.Default);
                }
            }
            catch (Exception ex)
            {
                Log.Add("Error while parsing Error information (lol)", ex, Log.Type.Error);
            }
        }

        /// <summary>
        /// Treats _bandwidth as kB. Below 1024 it prints KB, below 1048576 it divides by 1024 for
        /// MB, and otherwise it divides by 1048576 for GB. So 1536 prints 1.5 MB, since #.## drops
        /// trailing zeros.
        /// </summary>
        public string PrintBandwidth()
        {
            if (_bandwidth < (1024))
            {
                return _bandwidth + " KB";
            }
            if (_bandwidth < (1048576))
            {
                var divider = Convert.ToSingle(1024);
                // ReSharper disable once LossOfPrecision
                double returnValue = _bandwidth / divider;
                return returnValue.ToString("#.##") +  " MB";
            }
            // ReSharper disable once LossOfPrecision
            double returnValue2 = _bandwidth / Convert.ToSingle(1048576);
            return returnValue2.ToString("#.##") + " GB";
        }
        /// <summary>
        /// Uses the encoder's time. Hours come from TotalHours, so 26 hours prints 26h rather than
        /// wrapping, and 3905 seconds prints 1h 05m 05s.
        /// </summary>
        public string PrintLength()
        {
            if (_length.TotalMinutes < 1d)
            {
                return string.Format("{0}s", _length.Seconds);
            }
            if (_length.TotalHours < 1d)
            {
                return string.Format("{0}m {1:D2}s", _length.Minutes, _length.Seconds);
            }
            return string.Format("{0}h {1:D2}m {2:D2}s", (int) _length.TotalHours, _length.Minutes, _length.Seconds);
        }
        /// <summary>
        /// Prints, for example, 30 (1%), with at most one decimal in the percentage.
        /// </summary>
        public string PrintFrameDropped()
        {
            return (_framesDropped + " (" + FramesDroppedPercentage.ToString("0.#") + "%)");
        }
    }
}
