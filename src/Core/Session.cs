/*
 * Builds and supervises a two-process FFmpeg session. One FFmpeg encodes the DirectShow capture
 * inputs with libx264 into an MPEG-TS named pipe. A second reads MPEG-TS from another pipe and,
 * for every active service, copies or re-encodes it to a local file or to a network URL routed
 * through a loopback TcpRelay. Start must run first: it builds both argument strings, connects the
 * relays, creates the two processes and launches Run without awaiting it. Run drives a shared
 * FFmpegState field that Stop and Kill only overwrite and Run polls every 100 ms, so all shutdown
 * work happens inside Run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FFsplit.Core
{
    #region Session

    /// <summary>
    /// Callers see progress only through the boolean state properties and FailMessage; Info is
    /// replaced each time the arguments are configured.
    /// </summary>
    public class Session
    {
        #region Properties

        /// <summary>
        /// Holds one relay per active non-local service, added in service order; the list's count
        /// at the moment of adding is passed to each relay's constructor, and Start connects every
        /// relay before the processes are created.
        /// </summary>
        private readonly List<TcpRelay> _relayList = new List<TcpRelay>();

        /// <summary>
        /// Each Match holds one or more '|'-separated fragments, and FindError reports an entry's
        /// Message for every fragment found anywhere in the output, so a specific entry and a broad
        /// one at the end, such as "[rtmp" or "bad option ", can both report for the same failure,
        /// in list order.
        /// </summary>
        private readonly List<FFmpegError> _errorList = new List<FFmpegError>
            {
                // source
                new FFmpegError("Could not find audio device|: Input/output error", "Input/Output Error: Could not find audio device."),
                new FFmpegError("Could not find video device|: Input/output error", "Input/Output Error: Could not find video device."),
                new FFmpegError("Could not connect pins|: Input/output error", "Input/Output Error: Could not connect pins (Device is already in use?)."),
                new FFmpegError("Could not run filter|audio=FFsplit Microphone Mixer: Input/output error", "Input/Output Error: Failed to capture Microphone device, device not supported?\n- Try running FFsplitFilterReg.exe from FFsplit installation folder under Filters folder\n  or select Default Recording Device as a capture device instead."),


                // encoder
                new FFmpegError("OpenCL: fatal error", "OpenCL: Fatal Error."),

                new FFmpegError("Error while opening encoder for output|maybe incorrect parameters", "Encoder error: Incorrect output parameters, please check your encoding resolution and bitrate."),

                // pre fail
                new FFmpegError("Unrecognized option|: Invalid argument", "FFmpeg Error: Unknown command."),
                new FFmpegError("bad option 'opencl'", "FFmpeg Error: OpenCL lookahead is not supported on this FFmpeg build."),
                new FFmpegError("bad option ", "FFmpeg Error: Unknown FFmpeg parameters."),
                new FFmpegError("bad value for ", "FFmpeg Error: Invalid value for FFmpeg parameter."),

                new FFmpegError("Protocol not found", "FFmpeg Error: Unknown protocol."),


                //rtmp
                new FFmpegError("unsupported authentication method", "FFmpeg Error: Unsupported authentication method."),
                new FFmpegError("Server error:|Operation not permitted", "RTMP Error: Operation not permitted."),
                new FFmpegError("RTMP_ReadPacket, failed to read RTMP packet header", "RTMP Error: Failed to read RTMP packet header."),

                new FFmpegError("RTMP_Connect0, failed to connect socket. 10013", "Connection Error: Permission Denied.\n- Check your firewall settings and allow FFmpeg and FFsplit access to internet."),
                new FFmpegError("Server error: Authentication Failed", "Server Error: Authentication Failed (invalid stream key?)."),
                new FFmpegError("failed to connect socket", "Connection Error: Failed to connect socket."),
                new FFmpegError("No such file or directory", "Filesystem Error: Failed to create local file, target directory does not exist."),
                new FFmpegError("Failed to resolve hostname", "Connection Error: Could not resolve hostname."),
                new FFmpegError("Cannot open connection", "Connection Error: Could not open connection."),
                new FFmpegError("Problem accessing the DNS", "DNS error: Unknown server address."),

                new FFmpegError("[rtmp", "RTMP Error."),
                        

                //other
                new FFmpegError("[tcp", "TCP Error."),   
            };

        //Session State
        public SessionInfo Info;
        /// <summary>
        /// Written by Start, Stop, Kill and Run and polled by Run's loops; Stop and Kill take
        /// effect only when Run next checks it.
        /// </summary>
        private FFmpegState _state;


        //FFmpeg Processes
        private FFmpeg _encoder;
        /// <summary>
        /// Both wrappers are created fresh on every Start; the encoder writes to the midpipeIN pipe
        /// and the streamer reads from midpipeOUT.
        /// </summary>
        private FFmpeg _streamer;


        //FFmpeg Arguments
        private string _encoderArgs;
        /// <summary>
        /// Both strings are produced by ConfigureFFmpegArgs and handed to Initiliaze in Start.
        /// </summary>
        private string _streamerArgs;
        /// <summary>
        /// Cleared when arguments are configured and set by Run only when the session ended from a
        /// running or failed state; a failed run that matched no known error leaves it empty.
        /// </summary>
        public string FailMessage;

        #endregion

        #region Session Config

        /// <summary>
        /// Configures the FFmpeg args from the settings.
        /// </summary>
        private void ConfigureFFmpegArgs()
        {
            //Reset error info
            FailMessage = null;

            // Use correct ffmpeg path.
            if (String.IsNullOrEmpty(Settings.Current.Main.FfmpegLocation) || !File.Exists(Settings.Current.Main.FfmpegLocation)) // Use default FFmpeg directory if tool path is not set
            {
                // A missing or stale path is overwritten in the saved settings themselves, so
                // Initiliaze later launches the default location.
                Settings.Current.Main.FfmpegLocation = Settings.WorkLocation + @"ffmpeg\bin\ffmpeg.exe";
            }

            // The encode profile supplies resolution, rates, codecs and expert options for both
            // argument strings; its Width and Height also go to FFsource.PipeStart below.
            var profile = Settings.GetEncodeProfile();

            // Start FFsource
            FFsource.PipeStart(Convert.ToInt32(profile.Width), Convert.ToInt32(profile.Height));
            
            // session options
            string videoInput = Settings.Current.Capture.VideoInput;
            string audioInput = Settings.Current.Capture.AudioInput;
            string micInput = Settings.Current.Capture.MicInput;

            // Escape quotes in the input names
            videoInput = videoInput.Replace("\"", "\\\"");
            audioInput = audioInput.Replace("\"", "\\\"");
            micInput = micInput.Replace("\"", "\\\"");


            // Shift
            int vshift = Settings.Current.Capture.VideoShift;
            int ashift = Settings.Current.Capture.AudioShift;
            int mshift = Settings.Current.Capture.MicShift;

            //Set Audio and Mic Boolean
            bool audioused = micInput != "None" || audioInput != "None";
            // "None" marks a disabled audio input; audioused decides whether audio codec arguments
            // are built, and useboth switches from per-input -itsoffset to a filter graph that
            // delays and mixes the two audio inputs.
            bool useboth = (micInput != "None" && audioInput != "None");
            bool forcemono = Settings.Current.Capture.MicForceMono;


            //compute min
            int minshift = -vshift;
            // Shifts are in milliseconds, and minshift is chosen so the smallest shift among the
            // inputs in use becomes zero and the others non-negative. Example with both audio
            // inputs: vshift 0, ashift 200, mshift -100 gives minshift 100, so vshift 100, ashift
            // 300, mshift 0.
            if (useboth) minshift = -Math.Min(Math.Min(ashift, mshift), vshift);
            else if (audioInput != "None") minshift = -Math.Min(ashift, vshift);
            else if (micInput != "None") minshift = -Math.Min(mshift, vshift);

            // All three move by the same amount, so the differences between them, the relative
            // sync, stay the same.
            vshift += minshift;
            ashift += minshift;
            mshift += minshift;


            //maxshift
            int maxshift = 0;
            // maxshift is the largest shift after this normalisation, 300 in the example above,
            // and later sets the streamer's -analyzeduration.
            if (vshift > maxshift) maxshift = vshift;
            if (ashift > maxshift) maxshift = ashift;
            if (mshift > maxshift) maxshift = mshift;

            // FFmpeg args
            var extra = "";
            var str = profile.FFmpegOptions;
            // In expert mode any -x264opts or -x264-params value is cut out of the free-form
            // options and kept in extra, to be merged into the single -x264opts list built below.
            if (profile.ExpertMode)
            {
                if (!string.IsNullOrEmpty(profile.FFmpegOptions))
                {
                    if (str.Contains("-x264opts "))
                    {
                        // begin points just past "-x264opts " (10 characters) and end at the next
                        // space or the string end. Example: "-x264opts keyint=60 -tune film" gives
                        // extra "keyint=60" and leaves " -tune film"; the flag and value are
                        // removed but the following space is not.
                        int begin = str.IndexOf("-x264opts ") + 10;
                        int end = str.IndexOf(" ", begin, StringComparison.Ordinal);
                        if (end == -1) end = str.Length;

                        extra += str.Substring(begin, end - begin);

                        str = str.Remove(begin - 10, end - (begin - 10));
                    }

                    if (str.Contains("-x264-params "))
                    {
                        // Same extraction for "-x264-params " (13 characters); its value is
                        // appended directly after whatever the -x264opts step already put into
                        // extra.
                        int begin = str.IndexOf("-x264-params ") + 13;
                        int end = str.IndexOf(" ", begin, StringComparison.Ordinal);
                        if (end == -1) end = str.Length;

                        extra += str.Substring(begin, end - begin);

                        str = str.Remove(begin - 13, end - (begin - 13));
                    }
                }
            }

            // str is null when the profile has no options; otherwise the spaces left by the
            // removals are stripped from both ends before str is appended as raw arguments in
            // expert mode.
            if (str != null)
            {
                while (str.StartsWith(" "))
                    str = str.Remove(0, 1);

                while (str.EndsWith(" ") && str.Length > 0)
                    str = str.Remove(str.Length - 1, 1);
            }

            // -y lets FFmpeg overwrite an existing output without prompting.
            var encoderArgs = "-y";

            // A non-zero video shift becomes an input seek in seconds, formatted with the
            // invariant culture so the decimal separator is a dot; vshift 100 gives -ss -0.1.
            if (vshift != 0)
                encoderArgs += " -ss " + ((Convert.ToSingle(-vshift)) / 1000).ToString(CultureInfo.InvariantCulture);

            encoderArgs +=
                " -f dshow" +
                " -i video=\"" + videoInput + "\"";

            // Device inputs get a forced capture size with -s; the FFsource input gets none, and
            // its size was passed to FFsource.PipeStart above.
            if (videoInput != "FFsource")
                encoderArgs += " -s " + profile.Width + "x" + profile.Height;

            // Input indexes follow the order inputs are added: video is 0, system audio 1, and the
            // microphone 1 or 2 depending on whether system audio is present; the filter labels
            // below depend on that order.
            if (audioInput != "None")
            {
                encoderArgs += " -f dshow";

                // Without mixing, an audio input's shift is applied as -itsoffset in seconds; with
                // both inputs the shift goes to adelay in the filter graph instead.
                if (!useboth && ashift != 0)
                    encoderArgs += " -itsoffset " + ((Convert.ToSingle(ashift)) / 1000).ToString(CultureInfo.InvariantCulture);

                // FFmpeg always captures from the fixed "FFsplit Playback Mixer" device here; the
                // selected audio name only decides whether this input exists.
                encoderArgs += " -i audio=\"FFsplit Playback Mixer\"";

            }

            if (micInput != "None")
            {
                encoderArgs += " -f dshow";

                if (!useboth && mshift != 0)
                    encoderArgs += " -itsoffset " + ((Convert.ToSingle(mshift)) / 1000).ToString(CultureInfo.InvariantCulture);

                // As with system audio, the fixed "FFsplit Microphone Mixer" device is captured
                // whatever microphone name was selected.
                encoderArgs += " -i audio=\"FFsplit Microphone Mixer\"";
                
                // Only the microphone is present here, so it is input 1; pan=2|c0=c0|c1=c0 builds
                // a two-channel output with channel 0 copied into both.
                if (forcemono && !useboth)
                {
                    encoderArgs += ("" + " -filter_complex \"");
                    encoderArgs += ("[1:0]pan=2|c0=c0|c1=c0");
                    encoderArgs += ("\"");
                }
            }

            // The graph is built as chains separated by semicolons, each stage renaming its output
            // so the next stage or the final amix consumes it. Example with forcemono on, ashift
            // 300, mshift 0 and Stereo:
            // "[2:0]pan=2|c0=c0|c1=c0[m2];[1:0]adelay=300|300[a1];[a1][m2]amix=inputs=2:duration=shortest".
            if (useboth)
            {
                //Gather audio input
                var aud = "[1:0]";
                var mic = "[2:0]";

                encoderArgs += " -filter_complex \"";

                if (forcemono)
                {
                    encoderArgs +=
                        (mic
                        + "pan=2|c0=c0|c1=c0");
                    mic = "[m2]";
                    encoderArgs += (mic + ";");
                }

                //Add delay
                if (ashift != 0)
                {
                    var aatd = Convert.ToString(ashift);

                    encoderArgs +=
                        aud
                        + "adelay=" + aatd;

                    // adelay takes one delay per channel separated by '|', so stereo output
                    // repeats the value for the second channel.
                    if (profile.Channels == "Stereo")
                        encoderArgs +=
                            "|" + aatd;

                    aud = "[a1]";

                    encoderArgs +=
                            aud
                            + ";";
                }
                if (mshift != 0)
                {
                    var matd = Convert.ToString(mshift);

                    encoderArgs +=
                        mic
                        + "adelay=" + matd;

                    if (profile.Channels == "Stereo")
                        encoderArgs +=
                            "|" + matd;

                    mic = "[a2]";

                    encoderArgs +=
                            mic
                            + ";";
                }

                //Mix the remaining audio(s)
                encoderArgs +=
                    aud
                    + mic
                    + "amix=inputs=2:duration=shortest";


                encoderArgs += "\"";
            }

            //Get Preset
            var preset = "veryfast";
            // The profile's preset name is lower-cased for x264; "Default" keeps veryfast.
            if (profile.EncodePreset != "Default")
                preset = profile.EncodePreset.ToLower();

            encoderArgs += String.Format(" -vcodec libx264 -preset {0}", preset);

            // The keyframe interval is two seconds of frames; 30 fps gives -g 60.
            encoderArgs += String.Format(" -g {0}", (Convert.ToInt32(profile.Framerate) * 2));
            // maxrate and bufsize both equal the video bitrate in every mode; CBR also sets -b:v
            // to that value.
            encoderArgs += String.Format(" -maxrate {0}k -bufsize {0}k", profile.VideoBitrate);

            if (profile.BitrateMode == "CBR")
                encoderArgs += String.Format(" -b:v {0}k", profile.VideoBitrate);

            // VBR maps Quality onto x264 CRF as 33 minus Quality, so Quality 10 gives -crf 23 and
            // a higher Quality gives a lower CRF.
            if (profile.BitrateMode == "VBR")
                encoderArgs +=
                    " -crf " +
                    Convert.ToString(33 - Convert.ToInt16(profile.Quality));

            // Every later x264 option is appended to this single -x264opts value with ':'
            // separators, including nal-hrd, opencl and the extra values taken from the expert
            // options.
            encoderArgs += " -x264opts fullrange=on:colorprim=bt709:transfer=bt709:colormatrix=bt709";

            if (profile.BitrateMode == "CBR")
                encoderArgs += ":nal-hrd=cbr";

            if (profile.ExpertMode && profile.OpenCLAcceleration)
                encoderArgs += ":opencl=1";

            if (profile.ExpertMode && extra.Length > 0)
                encoderArgs += ":" + extra;

            // Always output to YUV 4:2:0
            // http://en.wikipedia.org/wiki/Chroma_subsampling
            encoderArgs += " -pix_fmt yuv420p";

            // Kept separate from encoderArgs because the streamer reuses it to re-encode AAC audio
            // for each service.
            var audioArgs = string.Empty;

            // Set audio parameters
            if (audioused)
            {
                // Formats other than AAC and MP3 add no -acodec, leaving the audio codec choice to
                // FFmpeg.
                switch (profile.AudioFormat)
                {
                    case "AAC":
                        audioArgs += " -acodec libvo_aacenc";
                        break;
                    case "MP3":
                        audioArgs += " -acodec libmp3lame";
                        break;
                }

                audioArgs += " -ab " + profile.AudioBitrate + "k";

                if (profile.Channels == "Stereo")
                    audioArgs += " -ac 2";
                else
                    audioArgs += " -ac 1";

                // The sample rate is 44100 Hz whatever the profile says.
                audioArgs += " -ar 44100";
            }


            encoderArgs += audioArgs;

            //Advanced FFmpeg Options
            if (profile.ExpertMode && !string.IsNullOrEmpty(str))
            {
                // Raw expert options go after the audio arguments, before the frame rate and the
                // pipe output.
                encoderArgs += " " + str;
            }


            //Set Framrate
            encoderArgs += " -r " + profile.Framerate;

            //Append to FFmpeg Pipe
            encoderArgs += " -r " + profile.Framerate +
                           " -f mpegts \\\\.\\pipe\\midpipeIN";



            // The streamer reads the MPEG-TS pipe once and writes one output per active service,
            // each output's options placed before its target.
            var streamArgs = "";

            // -re makes FFmpeg read the input at its native rate; it is added only when a stream
            // delay is configured.
            if (Settings.Current.Session.Delay > 0)
                streamArgs += "-re ";

            // -analyzeduration is in microseconds: maxshift plus 500 ms, so maxshift 300 gives
            // 800000.
            streamArgs +=
                " -analyzeduration " + ((maxshift + 500) * 1000) + "" +
                " -y -f mpegts -i \\\\.\\pipe\\midpipeOUT";

            foreach (var service in Settings.Current.ServiceProfileList.Where(service => service.Active))
            {
                // Video+Audio(+Data?), Audio only, Video Only
                switch (service.OutputType)
                {
                    // Video is always stream-copied; AAC profiles re-encode audio with the same
                    // audioArgs the encoder used, and other formats copy it.
                    case (int) ServiceProfile.OutputTypes.AudioVideo:
                        streamArgs += " -vcodec copy";
                        if (profile.AudioFormat == "AAC")
                            streamArgs += audioArgs;
                        else
                            streamArgs += " -acodec copy";
                        break;
                    case (int) ServiceProfile.OutputTypes.VideoOnly:
                        streamArgs += " -vcodec copy -an";
                        break;
                    case (int) ServiceProfile.OutputTypes.AudioOnly:
                        streamArgs += " -vn";
                        if (profile.AudioFormat == "AAC")
                            streamArgs += audioArgs;
                        else
                            streamArgs += " -acodec copy";
                        break;
                }

                streamArgs += " -flags +bitexact -metadata encoder=\"" + (Global.NameVersion) + "\"";

                // Local Recording writes straight to a file: MKV maps to FFmpeg's matroska muxer,
                // and any other format name is lower-cased and used as the muxer name.
                if (service.Service == "Local Recording")
                {
                    if (service.FileFormat == "MKV")
                        streamArgs += " -f matroska";
                    else
                        streamArgs += " -f " + service.FileFormat.ToLower();

                    streamArgs += " \"" + StreamService.BuildFilepath(service) + "\"";
                }
                else
                {
                    //Streaming endpoint
                    var rtmpurl = StreamService.BuildUrl(service);

                    //Transmission protocol
                    var protocol = "rtmp";

                    //extra params
                    var extrap = "";

                    //Find protocol
                    if (rtmpurl.IndexOf("://") != -1)
                        protocol = rtmpurl.Substring(0, rtmpurl.IndexOf("://")).ToLower();

                    //Append protocol and additional parameters
                    if (protocol.StartsWith("rtmp"))
                    {
                        // Every protocol beginning with rtmp, rtmps included, uses the FLV muxer
                        // and the flashver option; a URL without "://" keeps the rtmp default.
                        streamArgs += " -f flv";
                        extrap = @"flashver=FMLE/3.0\20(compatible;\20FMSc\201.0)";
                    }
                    else if (protocol == "rtsp")
                    {
                        Log.Add("Found RTSP protocol.", Log.Type.Default);

                        streamArgs += " -f rtsp";
                    }
                    else
                    {
                        // Other protocols are only logged and get no -f, leaving FFmpeg to infer
                        // the muxer from the URL.
                        Log.Add("Found unsupported protocol: " + protocol, Log.Type.Default);
                    }

                    //Setup the relay
                    _relayList.Add(new TcpRelay(rtmpurl, _relayList.Count));

                    var relayUrl = protocol + "://127.0.0.1:" + _relayList.Last().Randomport + _relayList.Last().Path.Trim();
                    streamArgs += " \"" + relayUrl;

                    // The flashver option sits inside the same quoted argument as the URL,
                    // separated from it by a space.
                    if (extrap.Length > 0)
                        streamArgs += " " + extrap;

                    streamArgs += "\"";
                }
            }

            // Save session info, after the relays for the active services have been added
            var paths = _relayList.Select(relay => relay.Path).ToList();
            // Info is rebuilt only after all relays exist so it receives their paths; it carries
            // the TargetStreamDelay that Run reads, and its EncoderErrorReceived and
            // StreamerErrorReceived handlers are given to the processes, while Run later scans
            // EncoderFull and StreamerFull.
            Info = new SessionInfo(paths)
                {
                    TargetStreamDelay = Settings.Current.Session.Delay
                };

            // The fields are assigned only at the end, so Start reads complete strings.
            _encoderArgs = encoderArgs;
            _streamerArgs = streamArgs;
        }

        #endregion

        #region Process

        /// <summary>
        /// True only while a process object exists and has not exited.
        /// </summary>
        private static bool IsProcessValid(Process process)
        {
            return process != null && !process.HasExited;
        }

        /// <summary>
        /// Runs as async void started by Start, so nothing awaits it and exceptions are caught
        /// inside. It walks the session through Starting, an optional encoder head start, IsBusy
        /// while both processes live, and then a graceful stop, the kill path or failure reporting,
        /// polling _state every 100 ms.
        /// </summary>
        private async void Run()
        {
            var streamerStarted = false;

            try
            {
                _state = FFmpegState.Starting;

                // These summaries are logged only while StartPressed is false, and the flag is
                // then set; Start logs its own copy on every session.
                if (!Settings.StartPressed)
                {
                    Log.Add(Log.GetShortSessionSettings(), Log.Type.Default);
                    Log.Add(Log.GetShortPresentation(), Log.Type.Default);
                    Settings.StartPressed = true;
                }


                // Start FFmpeg Encoder
                _encoder.Start();

                // Delay Encoding
                if (Info.TargetStreamDelay > 5)
                {
                    // The encoder runs alone for TargetStreamDelay minus 5 seconds, in 100 ms
                    // steps so Stop or Kill can cut it short; a delay of 8 gives 30 steps, about 3
                    // seconds.
                    for (var i = 0; i < (Info.TargetStreamDelay - 5) * 10; i++)
                    {
                        if (_state != FFmpegState.Starting) break;
                        await Task.Delay(100);
                    }
                }

                // Start streaming
                if (_state == FFmpegState.Starting)
                {
                    // Reached only if no Stop or Kill arrived during the head start.
                    _streamer.Start();

                    Log.Add("FFmpeg Started", Log.Type.Default);
                    _state = FFmpegState.IsBusy;
                    streamerStarted = true;
                }

                //Wait until killed
                while (_state == FFmpegState.IsBusy && _encoder.IsValid && _streamer.IsValid)
                {
                    // The loop ends when Stop or Kill changes the state or when either process
                    // ends on its own.
                    await Task.Delay(100);
                }
            }
            catch (Exception e)
            {
                // Any exception, including a failed process start, becomes Failed and then takes
                // the kill path below.
                _state = FFmpegState.Failed;
                Log.Add("Failure in Session.Run", e, Log.Type.Error);
            }

            // Fail or Stop
            FFmpegState oldState = _state;
            // oldState keeps how the loop ended: a process that exited on its own (still IsBusy)
            // or an exception (Failed) counts as a crash, is torn down on the kill path and is
            // reported as an error below.
            if (_state == FFmpegState.IsBusy || _state == FFmpegState.Failed)
            {
                _state = FFmpegState.Killing;
            }
            else if (_state == FFmpegState.Stopping)
            {
                Log.Add("Stopping Encoder", Log.Type.Default);

                // FFmpeg.Stop is async void and returns as soon as it has sent 'q', so the
                // encoder's shutdown runs alongside the wait below.
                _encoder.Stop();

                // After the encoder stops, the streamer keeps running for the same span the
                // encoder was given as a head start; a Kill during this wait skips the rest of the
                // graceful stop and goes to the kill path.
                if (Info.TargetStreamDelay > 5 && streamerStarted && _streamer.IsValid)
                {
                    for (var i = 0; i < (Info.TargetStreamDelay - 5) * 10; i++)
                    {
                        if (_state != FFmpegState.Stopping) break;

                        await Task.Delay(100);
                    }
                }

                if (_state == FFmpegState.Stopping)
                {
                    Log.Add("Stopping Streamer", Log.Type.Default);

                    // Relays are disconnected before the streamer is asked to quit.
                    foreach (var tcpRelay in _relayList)
                        tcpRelay.Disconnect();

                    _streamer.Stop();

                    // Waits up to 3 seconds, 30 steps of 100 ms, for both processes to exit; the
                    // streamer counts only if it was started.
                    for (var i = 0; i < 30; i++)
                    {
                        if (!_encoder.IsValid && (!streamerStarted || !_streamer.IsValid)) break;

                        await Task.Delay(100);
                    }

                    // The FFsource pipe is stopped only after that first wait.
                    FFsource.PipeStop();

                    //Send notice about eventual mid zombie processes
                    if (_encoder.IsValid || (streamerStarted && _streamer.IsValid))
                    {
                        // If either process is still alive, the pipe is killed, and a second
                        // 3-second wait follows.
                        Log.Add("FFmpeg has not closed. Killing FFmpeg processes", Log.Type.Default);
                        FFsource.PipeKill();
                    }
                    else
                        Log.Add("FFmpeg Stopped", Log.Type.Default);

                    for (var i = 0; i < 30; i++)
                    {
                        if (!_encoder.IsValid && (!streamerStarted || !_streamer.IsValid)) break;

                        await Task.Delay(100);
                    }

                    //Kill off eventual remaining FFmpegs
                    var nkill = false;

                    // Any process still alive is killed with FFmpeg.Kill, which waits up to 5
                    // seconds itself; needing any kill makes the final state Killed instead of
                    // Stopped.
                    if (_encoder.IsValid)
                    {
                        _encoder.Kill();
                        nkill = true;
                    }

                    if (_streamer.IsValid)
                    {
                        _streamer.Kill();
                        nkill = true;
                    }

                    if (nkill)
                        _state = FFmpegState.Killed;
                    else
                        _state = FFmpegState.Stopped;

                    Log.Add("Session ended", Log.Type.Default);
                }
            }

            // Reached from Kill() or from a crash. The pipe is killed first and the relays
            // dropped, then each live process gets a graceful Stop that falls back to Kill after
            // its own wait; these Stops are not awaited, so Killed is set before the processes are
            // gone.
            if (_state == FFmpegState.Killing)
            {
                Log.Add("Killing Session", Log.Type.Default);

                FFsource.PipeKill();

                foreach (var tcpRelay in _relayList)
                    tcpRelay.Disconnect();

                if (_encoder.IsValid)
                    _encoder.Stop();

                if (_streamer.IsValid)
                    _streamer.Stop();

                _state = FFmpegState.Killed;
            }

            // Only crashes report errors: each known error text found in the encoder output, then
            // in the streamer output, adds one line to FailMessage.
            if (oldState == FFmpegState.IsBusy || oldState == FFmpegState.Failed)
            {
                var errors =
                    FindError(Info.EncoderFull)
                        .Aggregate("", (current, name) => current + (name + "\n"));
                errors =
                    FindError(Info.StreamerFull)
                        .Aggregate(errors, (current, name) => current + (name + "\n"));

                FailMessage = errors;

                // A crash while running with no recognised text still gets a generic message; a
                // Failed run with no match leaves FailMessage empty.
                if (string.IsNullOrEmpty(FailMessage) && oldState == FFmpegState.IsBusy)
                    FailMessage = "FFmpeg Crashed.";


                // Mark as failed
                _state = FFmpegState.Failed;
            }
        }

        /// <summary>
        /// Kills any earlier FFsource pipe, builds the arguments, logs the session, connects every
        /// relay, creates both processes with Info's output handlers, then launches Run and returns
        /// without waiting for it.
        /// </summary>
        public void Start()
        {
            FFsource.PipeKill();

            ConfigureFFmpegArgs();

            // Print some session info
            Log.Add(Log.CreateHeader("SESSION"), Log.Type.Default);
            Log.Add(Log.GetShortSessionSettings() + "\n", Log.Type.Default);
            Log.Add(Log.GetShortPresentation() + "\n", Log.Type.Default);

            // Connect ffsplit sockets
            foreach (var relay in _relayList)
                relay.Connect();



            // Making Encoder and Streamers
            _encoder = new FFmpeg();
            // Initiliaze only builds the Process objects; nothing is launched until Run calls
            // Start.
            _encoder.Initiliaze(_encoderArgs, Info.EncoderErrorReceived);

            _streamer = new FFmpeg();
            _streamer.Initiliaze(_streamerArgs, Info.StreamerErrorReceived);
            

            // Start
            Run();
        }

        /// <summary>
        /// Only requests a graceful stop; Run notices within about 100 ms and carries it out. If
        /// Run has already finished, only the reported state changes.
        /// </summary>
        public void Stop()
        {
            _state = FFmpegState.Stopping;
        }

        /// <summary>
        /// Requests the kill path; Run acts on it at its next poll.
        /// </summary>
        public void Kill()
        {
            _state = FFmpegState.Killing;
        }


        /// <summary>
        /// Pairs each entry with each of its '|'-separated fragments and keeps the Message for
        /// every fragment that occurs in failoutput, so an entry with two matching fragments
        /// contributes its message twice. The result is materialised with ToList.
        /// </summary>
        private IEnumerable<string> FindError(string failoutput)
        {
            return
                _errorList
                    .SelectMany(error => error.Match
                        .Split('|'), (error, match) => new { error, match })
                    .Where(a => failoutput.IndexOf(a.match) != -1)
                    .Select(a => a.error.Message)
                    .ToList();
        }

        /// <summary>
        /// Each property is true for exactly one FFmpegState value, so at most one is true at a
        /// time.
        /// </summary>
        public bool IsBusy
        {
            get { return _state == FFmpegState.IsBusy; }
        }

        public bool Stopping
        {
            get { return _state == FFmpegState.Stopping; }
        }

        public bool Killing
        {
            get { return _state == FFmpegState.Killing; }
        }

        public bool Stopped
        {
            get { return _state == FFmpegState.Stopped; }
        }

        public bool Killed
        {
            get { return _state == FFmpegState.Killed; }
        }

        public bool Failed
        {
            get { return _state == FFmpegState.Failed; }
        }

        public bool Starting
        {
            get { return _state == FFmpegState.Starting; }
        }

        #endregion

        /// <summary>
        /// Stopped is the first member and therefore the value of _state before any Start.
        /// Starting, IsBusy, Stopping and Killing are set while the session is live; Stopped,
        /// Killed and Failed are where Run leaves it.
        /// </summary>
        private enum FFmpegState
        {
            Stopped,
            IsBusy,
            Failed,
            Stopping,
            Killing,
            Killed,
            Starting,
        }

        /// <summary>
        /// Wraps one FFmpeg process: Initiliaze builds it, Start launches it and begins reading its
        /// error stream, Stop asks it to quit with 'q' and falls back to Kill, and Kill terminates
        /// it. IsValid is what Session polls, and it turns false once the Exited handler clears
        /// _process.
        /// </summary>
        private class FFmpeg
        {
            #region Properties

            private Process _process;

            public Process Process { get { return _process; } set { _process = value; } }

            private bool IsNulled { get { return State == StateEnum.Nulled; } }
            private bool IsInitialized { get { return State == StateEnum.Initialized; } }
            private bool IsRunning { get { return State == StateEnum.Running; } }
            private bool IsExited { get { return State == StateEnum.Exited; } }
            private bool IsOrphan { get { return State == StateEnum.Orphaned; } }
            private StateEnum State { get; set; }

            private enum StateEnum
            {
                Nulled,
                Initialized,
                Running,
                Exited,
                Orphaned
            }

            #endregion


            public FFmpeg()
            {
                State = StateEnum.Nulled;
            }

            /// <summary>
            /// Builds but does not start the process. Standard input is redirected so Stop can send
            /// 'q', and standard error carries FFmpeg's log; the output and error events share one
            /// handler, but only the error stream is read, since Start calls BeginErrorReadLine.
            /// </summary>
            public void Initiliaze(string args, DataReceivedEventHandler outputhandler)
            {
                _process = null;

                _process = new Process
                {
                    StartInfo =
                    {
                        FileName = Settings.Current.Main.FfmpegLocation,
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        RedirectStandardInput = true,
                        RedirectStandardError = true,
                        Verb = "runas",
                        Arguments = args,
                        WorkingDirectory = Settings.WorkLocation
                    },
                    EnableRaisingEvents = true
                };

                // EnableRaisingEvents above is what makes Exited fire; the handler clears
                // _process, which turns IsValid false.
                _process.Exited += ExitHandler;
                _process.OutputDataReceived += outputhandler;
                _process.ErrorDataReceived += outputhandler;

                State = StateEnum.Initialized;
            }

            /// <summary>
            /// After this runs, Start, Stop and Kill find no process to act on.
            /// </summary>
            private void ExitHandler(object sender, EventArgs e)
            {
                _process = null;
                State = StateEnum.Exited;
            }

            /// <summary>
            /// Polls IsValid with 5000 delays of at least 1 ms each, so a process that keeps
            /// running is waited on for at least five seconds; returns true once the process is
            /// gone.
            /// </summary>
            private async Task<bool> WaitForExitAsync()
            {
                //Spend a limited time asynchronously waiting for the process to exit
                for (int i = 0; i < 5000 && IsValid; i++)
                    await Task.Delay(1);

                return !IsValid;
            }

            //Start the FFmpeg process
            public void Start()
            {
                // Does nothing if the process was never built or has already exited and been
                // cleared.
                if (_process == null) return;

                Process.Start();
                Process.BeginErrorReadLine();

                State = StateEnum.Running;
            }

            //Gracefully try to stop the FFmpeg process
            public async void Stop()
            {
                //Try to write q to FFmpeg process (this generally means gracefully shutdown ffmpeg)
                // The process can exit between the check and the write.
                try
                {
                    // 'q' is FFmpeg's interactive quit key, read from the redirected standard
                    // input; if the process is still running after WaitForExitAsync, Stop falls
                    // through to Kill.
                    if (IsValid) _process.StandardInput.Write('q');
                }
                catch (IOException)
                {
                }

                //Block for graceful exit of ffmpeg
                var success = await WaitForExitAsync();

                //Does the ffmpeg give a shit?
                if (!success)
                    Kill();
            }

            //Kill FFmpeg process
            public void Kill()
            {
                // Returns at once when the process is gone. Kill waits up to 5 seconds for the
                // exit; any failure, that timeout included, shows a modal message box and marks
                // the wrapper Orphaned without clearing _process, so IsValid can stay true.
                if (!IsValid) return;

                try
                {
                    //Actually kill
                    _process.Kill();

                    //The kill was terminated if we dont exit our process
                    if (!_process.WaitForExit(5000))
                        throw new Exception("Failed to kill FFmpeg Process");
                }
                catch (Exception e)
                {
                    Log.Add("FFmpeg Kill Failed", e, Log.Type.Error);
                    MessageBox.Show("Failed to kill off FFmpeg process.\nPlease open task manager and manually end FFmpeg Process.",
                            "Error");

                    State = StateEnum.Orphaned;
                }
            }

            //Is the FFmpeg process running
            public bool IsValid { get { return _process != null && !_process.HasExited; } }
            private bool IsResponding { get { return _process != null && _process.Responding; } }
        }

        /// <summary>
        /// One row of the error table: Match holds one or more '|'-separated fragments searched for
        /// in FFmpeg output, and Message is the line reported when a fragment is found.
        /// </summary>
        private class FFmpegError
        {
            public readonly string Match;
            public readonly string Message;

            public FFmpegError(string match, string message)
            {
                Match = match;
                Message = message;
            }
        }
    }

    #endregion
}
