/*
 * Builds two FFmpeg command lines from the current settings and runs them as child processes. The
 * encoder captures DirectShow video and audio, encodes it to H.264 and writes MPEG-TS to a named
 * pipe. The streamer reads another pipe and copies or re-encodes into a local file and into one
 * local RTMP address per active service, each backed by a TcpRelay. Start builds the arguments,
 * connects the relays, creates both processes and launches Run, which polls the shared _state
 * every 100 ms. Stop and Kill only change _state. Run reacts at its next poll, shuts the processes
 * down and turns matched FFmpeg output into FailMessage.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace FFsplit.Classes
{
	public class Session
	{
		/// <summary>
		/// Lifecycle of a session. Run moves Starting to IsBusy once the streamer is launched, Stop
		/// and Kill set Stopping and Killing from outside, and Run always finishes in Stopped,
		/// Killed or Failed.
		/// </summary>
		private enum FFmpegState
		{
			Stopped,
			IsBusy,
			Failed,
			Stopping,
			Killing,
			Killed,
			Starting
		}

		/// <summary>
		/// Written by Stop, Kill and Run and read by Run on every 100 ms poll, so a change from
		/// outside takes effect within about one poll.
		/// </summary>
		private Session.FFmpegState _state;
		private Process _encoder;
		private Process _streamer;
		/// <summary>
		/// Filled by ConfigureFFmpegArgs and read by InitializeEncoder and InitializeStreamer, so
		/// it must run before them.
		/// </summary>
		private string _encoderArgs;
		private string _streamerArgs;
		/// <summary>
		/// Holds one relay per active service profile, appended in ConfigureFFmpegArgs; the current
		/// count is passed to each new relay, so the first gets 0.
		/// </summary>
		private readonly List<TcpRelay> _relayList = new List<TcpRelay>();

		public SessionInfo Info;
		public string FailMessage;

		/// <summary>
		/// Patterns searched in the full FFmpeg output by FindError. A Match may hold several
		/// alternatives separated by '|', and every alternative found adds the Message, so output
		/// containing ": Input/output error" adds the message of each entry that lists it. The
		/// generic "[rtmp" and "[tcp" entries are added alongside specific ones rather than
		/// replacing them.
		/// </summary>
		private readonly List<Session.FFmpegError> _errorList = new List<Session.FFmpegError>
		{
			new Session.FFmpegError("Could not find audio device|: Input/output error", "Input/Output Error: Could not find audio device."),
			new Session.FFmpegError("Could not find video device|: Input/output error", "Input/Output Error: Could not find video device."),
			new Session.FFmpegError("Could not connect pins|: Input/output error", "Input/Output Error: Could not connect pins (Device is already in use?)."),
			new Session.FFmpegError("Could not run filter|audio=FFsplit Microphone Mixer: Input/output error", "Input/Output Error: Failed to capture Microphone device, device not supported?\n- Try running FFsplitFilterReg.exe from FFsplit installation folder under Filters folder\n  or select Default Recording Device as a capture device instead."),
			new Session.FFmpegError("OpenCL: fatal error", "OpenCL: Fatal Error."),
			new Session.FFmpegError("Unrecognized option|: Invalid argument", "FFmpeg Error: Unknown command."),
			new Session.FFmpegError("bad option 'opencl'", "FFmpeg Error: OpenCL lookahead is not supported on this FFmpeg build."),
			new Session.FFmpegError("bad option ", "FFmpeg Error: Unknown FFmpeg parameters."),
			new Session.FFmpegError("bad value for ", "FFmpeg Error: Invalid value for FFmpeg parameter."),
			new Session.FFmpegError("Protocol not found", "FFmpeg Error: Unknown protocol."),
			new Session.FFmpegError("unsupported authentication method", "FFmpeg Error: Unsupported authentication method."),
			//RTMP Errors
			new Session.FFmpegError("Server error:|Operation not permitted", "RTMP Error: Operation not permitted."),
			new Session.FFmpegError("RTMP_ReadPacket, failed to read RTMP packet header", "RTMP Error: Failed to read RTMP packet header."),
			new Session.FFmpegError("RTMP_Connect0, failed to connect socket. 10013", "Connection Error: Permission Denied.\n- Check your firewall settings and allow FFmpeg and FFsplit access to internet."),
			new Session.FFmpegError("Server error: Authentication Failed", "Server Error: Authentication Failed (invalid stream key?)."),
			new Session.FFmpegError("failed to connect socket", "Connection Error: Failed to connect socket."),
			new Session.FFmpegError("No such file or directory", "Filesystem Error: Failed to create local file, target directory does not exist."),
			new Session.FFmpegError("Failed to resolve hostname", "Connection Error: Could not resolve hostname."),
			new Session.FFmpegError("Cannot open connection", "Connection Error: Could not open connection."),
			new Session.FFmpegError("Problem accessing the DNS", "DNS error: Unknown server address."),
			//General Errors
			new Session.FFmpegError("[rtmp", "RTMP Error."),
			new Session.FFmpegError("[tcp", "TCP Error.")
		};
		private class FFmpegError
		{
			public readonly string Match;
			public readonly string Message;
			public FFmpegError(string match, string message)
			{
				this.Match = match;
				this.Message = message;
			}
		}

		/// <summary>
		/// Reads the current settings and produces _encoderArgs, _streamerArgs, the relays and
		/// Info; it also calls FFsource.PipeStart with the profile's width and height.
		/// </summary>
		private void ConfigureFFmpegArgs()
		{
			this.FailMessage = null;
			// Falls back to ffmpeg.exe under the work location when the configured path is empty
			// or no file exists there.
			if(string.IsNullOrEmpty(Settings.Current.Main.FfmpegLocation) || !File.Exists(Settings.Current.Main.FfmpegLocation))
			{
				Settings.Current.Main.FfmpegLocation = Settings.WorkLocation + "ffmpeg\\bin\\ffmpeg.exe";
			}
			
			EncodeProfile encodeProfile = Settings.GetEncodeProfile();

			FFsource.PipeStart(Convert.ToInt32(encodeProfile.Width), Convert.ToInt32(encodeProfile.Height));

			// Device names go inside double-quoted arguments, so embedded quotes are escaped with
			// a backslash.
			string videoInput = Settings.Current.Capture.VideoInput.Replace("\"", "\\\"");
			string audioInput = Settings.Current.Capture.AudioInput.Replace("\"", "\\\"");
			string micInput = Settings.Current.Capture.MicInput.Replace("\"", "\\\"");
			int videoShift = Settings.Current.Capture.VideoShift;
			int audioShift = Settings.Current.Capture.AudioShift;
			int micShift = Settings.Current.Capture.MicShift;
			// The value "None" marks an unused input; audio is encoded if either input is used and
			// mixed only when both are.
			bool audioCapture = (micInput != "None" || audioInput != "None");
			bool dualAudioMix = (micInput != "None" && audioInput != "None");
			// Subtracts the smallest shift among the inputs in use, so that one becomes 0 and the
			// others become non-negative. Example with both audio inputs: video 0, audio -200, mic
			// 300 gives an offset of 200, so video 200, audio 0, mic 500.
			int shiftOffset = -videoShift;
			if (dualAudioMix)
			{
				shiftOffset = -Math.Min(Math.Min(audioShift, micShift), videoShift);
			}
			else if (audioInput != "None")
			{
				shiftOffset = -Math.Min(audioShift, videoShift);
			}
			else if (micInput != "None")
			{
				shiftOffset = -Math.Min(micShift, videoShift);
			}
			videoShift = videoShift + shiftOffset;
			audioShift = audioShift + shiftOffset;
			micShift = micShift + shiftOffset;
			
			// Largest normalized shift, never below 0; with the example above it is 500, and the
			// streamer's -analyzeduration becomes (500+500)*1000 microseconds.
			int maxShift = 0;
			if (videoShift > maxShift) {
				maxShift = videoShift;
			}
			if (audioShift > maxShift) {
				maxShift = audioShift;
			}
			if (micShift > maxShift) {
				maxShift = micShift;
			}

			string encoderOut = "";
			string extraFFmpegOptions = encodeProfile.FFmpegOptions;
			// In expert mode the value after -x264opts or -x264-params is moved into encoderOut,
			// and the flag and value are cut out of the extra options. Example: "-tune film
			// -x264opts ref=4 -bf 2" yields "ref=4" and leaves "-tune film  -bf 2". The value ends
			// at the first space.
			if (!string.IsNullOrEmpty(encodeProfile.FFmpegOptions) && encodeProfile.ExpertMode)
			{
				if (extraFFmpegOptions.Contains("-x264opts "))
				{
					int start = extraFFmpegOptions.IndexOf("-x264opts ") + 10;
					int end = extraFFmpegOptions.IndexOf(" ", start, StringComparison.Ordinal);
					if (end == -1)
					{
						end = extraFFmpegOptions.Length;
					}
					encoderOut += extraFFmpegOptions.Substring(start, end - start);
					extraFFmpegOptions = extraFFmpegOptions.Remove(start - 10, end - (start - 10));
				}
				if (extraFFmpegOptions.Contains("-x264-params "))
				{
					int start = extraFFmpegOptions.IndexOf("-x264-params ") + 13;
					int end = extraFFmpegOptions.IndexOf(" ", start, StringComparison.Ordinal);
					if (end == -1)
					{
						end = extraFFmpegOptions.Length;
					}
					encoderOut += extraFFmpegOptions.Substring(start, end - start);
					extraFFmpegOptions = extraFFmpegOptions.Remove(start - 13, end - (start - 13));
				}
			}

			// Trims leading and trailing spaces one character at a time; inner double spaces left
			// by the removal above remain.
			if (extraFFmpegOptions != null)
			{
				for (; extraFFmpegOptions.StartsWith(" "); extraFFmpegOptions = extraFFmpegOptions.Remove(0, 1))
				{
				}
				for (; extraFFmpegOptions.EndsWith(" ") && extraFFmpegOptions.Length > 0; extraFFmpegOptions = extraFFmpegOptions.Remove(extraFFmpegOptions.Length - 1, 1))
				{
				}
			}

			// Shifts are in milliseconds and written as seconds; the video shift goes to -ss with
			// its sign flipped, so 200 gives "-ss -0.2".
			string inOffset = "-y";
			if (videoShift != 0) {
				inOffset += " -ss " + ((float)-videoShift / 1000);
			}
			inOffset += " -f dshow";
			inOffset += " -f dshow -i video=\"" + videoInput + "\"";
			// An explicit size is requested from every video device except the one named FFsource.
			if (videoInput != "FFsource") {
				inOffset = inOffset + " -s " + encodeProfile.Width + "x" + encodeProfile.Height;
			}
			// Audio is taken from fixed mixer device names, not from the selected names. With both
			// inputs, video is input 0, playback is 1 and microphone is 2, which the filter graph
			// relies on. With a single audio input, its shift becomes -itsoffset, for example 300
			// gives 0.3.
			if (audioInput != "None") {
				inOffset += " -f dshow";
				if (!dualAudioMix && audioShift != 0) {
					inOffset += " -itsoffset " + ((float)audioShift / 1000);
				}
				inOffset += " -i audio=\"FFsplit Playback Mixer\"";
			}
			if (micInput != "None") {
				inOffset += " -f dshow";
				if (!dualAudioMix && micShift != 0) {
					inOffset += " -itsoffset " + ((float)micShift / 1000);
				}
				inOffset += " -i audio=\"FFsplit Microphone Mixer\"";
			}
			
			// With two inputs, shifts are applied as adelay in milliseconds and the streams are
			// mixed. Example, stereo, audio 0, mic 500:
			// "[2:0]adelay=500|500[a2];[1:0][a2]amix=inputs=2:duration=shortest". The second value
			// delays the second channel.
			if (dualAudioMix) {
				string audioInputFilter = "[1:0]";
				string micInputFilter = "[2:0]";
				inOffset += " -filter_complex \"";
				if (audioShift != 0)
				{
					string audioDelay = Convert.ToString(audioShift);
					inOffset = inOffset + audioInputFilter + "adelay=" + audioDelay;
					if (encodeProfile.Channels == "Stereo")
					{
						inOffset = inOffset + "|" + audioDelay;
					}
					audioInputFilter = "[a1]";
					inOffset += "[a1];";
				}
				if (micShift != 0)
				{
					string micDelay = Convert.ToString(micShift);
					inOffset = inOffset + micInputFilter + "adelay=" + micDelay;
					if (encodeProfile.Channels == "Stereo")
					{
						inOffset = inOffset + "|" + micDelay;
					}
					micInputFilter = "[a2]";
					inOffset += "[a2];";
				}
				inOffset = inOffset + audioInputFilter + micInputFilter + "amix=inputs=2:duration=shortest";
				inOffset += "\"";
			}
			
			
			// Uses "veryfast" unless the profile names a preset, which is lower-cased to match
			// x264 preset names.
			var preset = "veryfast";
			if (encodeProfile.EncodePreset != "Default")
				preset = encodeProfile.EncodePreset.ToLower();
			var pipeOut = string.Format(" -vcodec libx264 -preset {0}", preset);
			// The keyframe interval is two seconds of frames, for example 30 fps gives -g 60.
			pipeOut += string.Format(" -g {0}", Convert.ToInt32(encodeProfile.Framerate)*2);
			// The video bitrate in kbit/s caps the rate and sizes the buffer in every mode.
			pipeOut += string.Format(" -maxrate {0}k -bufsize {0}k", encodeProfile.VideoBitrate);
			
			if (encodeProfile.BitrateMode == "CBR") {
				pipeOut += string.Format(" -b:v {0}k", encodeProfile.VideoBitrate);
			}
			// VBR maps Quality onto CRF inversely, for example Quality 10 gives -crf 23. Any other
			// mode sets neither -b:v nor -crf.
			if (encodeProfile.BitrateMode == "VBR") {
				pipeOut += " -crf " + (33 - Convert.ToInt16(encodeProfile.Quality));
			}

			// Everything after -x264opts is one colon-separated list, so CBR, OpenCL and the
			// extracted expert options are joined with ':'.
			pipeOut += " -x264opts fullrange=on:colorprim=bt709:transfer=bt709:colormatrix=bt709";
			if (encodeProfile.BitrateMode == "CBR") {
				pipeOut += ":nal-hrd=cbr";
			}
			if (encodeProfile.OpenCLAcceleration && encodeProfile.ExpertMode) {
				pipeOut += ":opencl=1";
			}
			if (encoderOut.Length > 0 && encodeProfile.ExpertMode) {
				pipeOut = pipeOut + ":" + encoderOut;
			}
			
			pipeOut += " -pix_fmt yuv420p";
			// Audio encoding options, empty when no audio is captured; the streamer reuses them
			// when it re-encodes AAC. A format other than AAC or MP3 adds no -acodec.
			string flvOUT = string.Empty;
			if (audioCapture) {
				string audioFormat;
				if ((audioFormat = encodeProfile.AudioFormat) != null) {
					if(audioFormat == "AAC") {
						flvOUT += " -acodec libvo_aacenc";
					} else if (audioFormat == "MP3") {
						flvOUT += " -acodec libmp3lame";
					}
				}
				flvOUT = flvOUT + " -ab " + encodeProfile.AudioBitrate + "k";
				if (encodeProfile.Channels == "Stereo") {
					flvOUT += " -ac 2";
				} else {
					flvOUT += " -ac 1";
				}
				flvOUT += " -ar 44100";
			}
			
			pipeOut += flvOUT;
			if (!string.IsNullOrEmpty(extraFFmpegOptions) && encodeProfile.ExpertMode) 
				pipeOut = pipeOut + " " + extraFFmpegOptions;
			
			// The encoder writes to pipe midpipeIN while the streamer reads midpipeOUT, so the
			// encoder never writes straight into the streamer's input.
			pipeOut = pipeOut + " -r " + encodeProfile.Framerate;
			pipeOut += " -f mpegts \\\\.\\pipe\\midpipeIN";
			
			var pipeIn = "";
			// With a delay configured, -re makes the streamer read its input at native speed.
			if (Settings.Current.Session.Delay > 0)
			{
				pipeIn += "-re ";
			}
			pipeIn += " -analyzeduration " + ((maxShift+500)*1000);
			pipeIn += " -y -f mpegts -i \\\\.\\pipe\\midpipeOUT";
			// The local file copies video. It re-encodes audio with the same options when the
			// format is AAC and copies it otherwise. "MKV" maps to the matroska muxer, and other
			// formats are passed through lower-cased.
			if (Settings.Current.Session.RecordLocal)
			{
				pipeIn += " -vcodec copy";
				if (encodeProfile.AudioFormat == "AAC")
				{
					pipeIn += flvOUT;
				} 
				else
				{
					pipeIn += " -acodec copy";
				}
				if (Settings.Current.Main.FileFormat == "MKV") {
					pipeIn += " -f matroska";
				} else {
					pipeIn = pipeIn + " -f " + Settings.Current.Main.FileFormat.ToLower();
				}
				string localRecordingFolder;
				localRecordingFolder = Settings.Current.Main.LocalRecordingFolder;
				if(!localRecordingFolder.EndsWith("\\"))
				{
					localRecordingFolder += "\\";
				}
				// The folder is the base folder, optionally a profile subfolder, optionally a
				// subfolder named with RecordDateFormat. The file name carries the start time and
				// the format extension.
				if (Settings.Current.Main.RecordByProfile)
				{
					// "(Primary)" stands for the first active service profile; with none active,
					// no profile subfolder is added.
					if (Settings.Current.Main.RecordProfileName == "(Primary)")
					{
						if(Settings.GetActiveServiceProfiles().Any())
							localRecordingFolder = localRecordingFolder + Settings.GetActiveServiceProfiles().First().ProfileName + "\\";
					}
					else {
						localRecordingFolder = localRecordingFolder + Settings.Current.Main.RecordProfileName + "\\";
					}
				}
				if (Settings.Current.Main.RecordByDate)
				{
					localRecordingFolder = localRecordingFolder + DateTime.Now.ToString(Settings.Current.Main.RecordDateFormat) + "\\";
				}
				pipeIn = pipeIn + " -flags +bitexact -metadata encoder=\"" + Global.NameVersion + "\"";
				pipeIn = pipeIn + " \"" + localRecordingFolder + "FFsplit-" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + "." + Settings.Current.Main.FileFormat.ToLower() + "\"";
			}
			
            foreach (ServiceProfile serviceProfile in Settings.Current.ServiceProfileList.Where(service => service.Active)) {
                string url = StreamService.BuildUrl(serviceProfile);

				_relayList.Add(new TcpRelay(url, _relayList.Count));

				// OutputType 0 sends video and audio, 1 video only and 2 audio only. Any other
				// value adds no stream options, leaving FFmpeg's default stream selection.
				switch (serviceProfile.OutputType)
				{
					case 0:
						pipeIn = pipeIn + " -vcodec copy";
						if (encodeProfile.AudioFormat == "AAC")
						{
							pipeIn += flvOUT;
						}
						else
						{
							pipeIn += " -acodec copy";
						}
						break;
					case 1:
                        pipeIn += " -vcodec copy -an";
					    break;
					case 2:
                        pipeIn += " -vn";
						if (encodeProfile.AudioFormat == "AAC")
						{
							pipeIn += flvOUT;
						}
						else
						{
							pipeIn += " -acodec copy";
						}
						break;
					default:
						break;
				}
				
				pipeIn = pipeIn + " -flags +bitexact -metadata encoder=\"" + Global.NameVersion + "\"";
				pipeIn += " -f flv";
                // The flashver option sits inside the same quotes as the URL, so FFmpeg receives
                // them as one argument.
                pipeIn += " \"rtmp://127.0.0.1:" + _relayList.Last().Randomport + _relayList.Last().Path + " flashver=FMLE/3.0\\20(compatible;\\20FMSc\\201.0)\"";
			}
			// The relay list is read after this method has added the relays for the active
			// services.
			List<string> relayTarget = (from relay in _relayList
				select relay.Path).ToList();

			// Run reads TargetStreamDelay from Info, and the process output handlers attached
			// later also live on Info.
			Info = new SessionInfo(relayTarget)
			{
				TargetFrameRate = Convert.ToInt16(encodeProfile.Framerate),
				TargetStreamDelay = Settings.Current.Session.Delay
			};
			_encoderArgs = inOffset + pipeOut;
			_streamerArgs = pipeIn;
			
		}

		/// <summary>
		/// Creates the encoder process without starting it. Standard input is redirected so Run can
		/// write 'q', which FFmpeg takes as a request to finish. Standard error lines reach Info
		/// once Run calls BeginErrorReadLine.
		/// </summary>
		private void InitializeEncoder()
		{
			this._encoder = null;
			this._encoder = new Process
			{
				StartInfo =
				{
					FileName = Settings.Current.Main.FfmpegLocation,
					CreateNoWindow = true,
					UseShellExecute = false,
					RedirectStandardInput = true,
					RedirectStandardError = true,
					Verb = "runas",
					Arguments = _encoderArgs,
					WorkingDirectory = Settings.WorkLocation	
				}
			};
			this._encoder.OutputDataReceived += Info.EncoderOutputReceived;
			this._encoder.ErrorDataReceived += Info.EncoderErrorReceived;
		}

		/// <summary>
		/// Same setup as the encoder, using _streamerArgs and the streamer handlers on Info.
		/// </summary>
		private void InitializeStreamer()
		{
			this._streamer = null;
			this._streamer = new Process
			{
				StartInfo =
				{
					FileName = Settings.Current.Main.FfmpegLocation,
					CreateNoWindow = true,
					UseShellExecute = false,
					RedirectStandardInput = true,
					RedirectStandardError = true,
					Verb = "runas",
					Arguments = _streamerArgs,
					WorkingDirectory = Settings.WorkLocation
				}
			};
			this._streamer.OutputDataReceived += Info.StreamerOutputReceived;
			this._streamer.ErrorDataReceived += Info.StreamerErrorReceived;
		}

		/// <summary>
		/// HasExited throws InvalidOperationException for a Process that was never started, so such
		/// a process counts as not running, like null or an exited one.
		/// </summary>
		private bool IsProcessValid(Process process)
		{
			try
			{
				return process != null && !process.HasExited;
			}
			catch (InvalidOperationException)
			{
				return false;
			}
		}

		/// <summary>
		/// Starts the encoder and waits (delay - 5) seconds before starting the streamer. For
		/// example, a delay of 20 gives up to 150 polls of 100 ms, or 15 s. Stop or Kill ends that
		/// wait early. Then it polls until the state changes or either process exits, and finally
		/// runs the stop, kill and error-reporting steps.
		/// </summary>
		private async void Run()
		{
			bool streamerStarted = false;
			try
			{
				this._state = Session.FFmpegState.Starting;
				this._encoder.Start();
				this._encoder.BeginErrorReadLine();
				if (Info.TargetStreamDelay > 5)
				{
					int count = 0;
					while (count < (Info.TargetStreamDelay - 5)*10 && this._state == Session.FFmpegState.Starting)
					{
						await Task.Delay(100);
						count++;
					}
				}
				if (this._state == Session.FFmpegState.Starting)
				{
					this._streamer.Start();
					this._streamer.BeginErrorReadLine();
					Log.Add("FFmpeg Started");
					this._state = Session.FFmpegState.IsBusy;
					streamerStarted = true;
					// Leaves the loop on Stop, on Kill, or when either FFmpeg process exits by
					// itself.
					while (this._state == Session.FFmpegState.IsBusy && this.IsProcessValid(this._encoder) && this.IsProcessValid(this._streamer))
					{
						await Task.Delay(100);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is recorded as Failed, which then takes the kill path below.
				this._state = Session.FFmpegState.Failed;
				Log.Add("Failure in Session.Run", ex, Log.Type.Error);
			}
			// Kept so that error reporting, after cleanup has changed _state, still knows whether
			// the session ended on its own or failed.
			Session.FFmpegState previousState = this._state;
			if (this._state == Session.FFmpegState.IsBusy || this._state == Session.FFmpegState.Failed)
			{
				this._state = Session.FFmpegState.Killing;
			}
			// A graceful stop sends 'q' to the encoder first. It then waits the same delay as at
			// start so the streamer can drain delayed data; a Kill during that wait ends it.
			if (this._state == Session.FFmpegState.Stopping)
			{
				Log.Add("Stopping Encoder");
				if (this.IsProcessValid(this._encoder))
				{
					try
					{
						this._encoder.StandardInput.Write('q');
					}
					catch (IOException)
					{
					}
				}
				if (Info.TargetStreamDelay > 5 && streamerStarted && this.IsProcessValid(this._streamer))
				{
					int count = 0;
					while (count < (Info.TargetStreamDelay - 5)*10 && this._state == Session.FFmpegState.Stopping)
					{
						await Task.Delay(100);
						count++;
					}
				}
			}
			// Asks the streamer to finish and allows up to 3 s (30 polls) for both processes to
			// exit. It stops the pipes, calls PipeKill if anything is still running, allows
			// another 3 s and then kills what remains. Killed rather than Stopped records that
			// force was needed.
			if (this._state == Session.FFmpegState.Stopping)
			{
				Log.Add("Stopping Streamer");
				if (streamerStarted && this.IsProcessValid(this._streamer))
				{
					this._streamer.StandardInput.Write('q');
				}
				int count = 0;
				while (count < 30 && (this.IsProcessValid(this._encoder) || (streamerStarted && this.IsProcessValid(this._streamer))))
				{
					await Task.Delay(100);
					count++;
				}
				FFsource.PipeStop();
				if (this.IsProcessValid(this._encoder) || (streamerStarted && this.IsProcessValid(this._streamer)))
				{
					Log.Add("FFmpeg has not closed. Killing FFmpeg processes");
					FFsource.PipeKill();
				}
				else
				{
					Log.Add("FFmpeg Stopped");
				}
				count = 0;
				while (count < 30 && (this.IsProcessValid(this._encoder) || (streamerStarted && this.IsProcessValid(this._streamer))))
				{
					await Task.Delay(100);
					count++;
				}
				bool killed = false;
				if (this.IsProcessValid(this._encoder))
				{
					this._encoder.Kill();
					killed = true;
				}
				if (this.IsProcessValid(this._streamer))
				{
					this._streamer.Kill();
					killed = true;
				}
				if (killed)
				{
					this._state = Session.FFmpegState.Killed;
				}
				else
				{
					this._state = Session.FFmpegState.Stopped;
				}
				Log.Add("Session ended");
			}
			// Unlike a stop, this path sends 'q' and kills right away without waiting, after
			// killing the pipes first.
			if (this._state == Session.FFmpegState.Killing)
			{
				Log.Add("Killing Session");
				FFsource.PipeKill();
				if (this.IsProcessValid(this._encoder))
				{
					this._encoder.StandardInput.Write('q');
				}
				if (this.IsProcessValid(this._streamer))
				{
					this._streamer.StandardInput.Write('q');
				}
				if (this.IsProcessValid(this._encoder))
				{
					this._encoder.Kill();
				}
				if (this.IsProcessValid(this._streamer))
				{
					this._streamer.Kill();
				}
				this._state = Session.FFmpegState.Killed;
			}
			// Only a session that ended by itself or failed reports errors. Matched messages from
			// both outputs are joined one per line, and an unmatched IsBusy end becomes "FFmpeg
			// Crashed.". The state is then set to Failed, overriding Killed.
			if (previousState == Session.FFmpegState.IsBusy || previousState == Session.FFmpegState.Failed)
			{
				List<string> encoderError = this.FindError(this.Info.EncoderFull);
				List<string> streamerError = this.FindError(this.Info.StreamerFull);
				string failMessage = encoderError.Aggregate("", (string current, string name) => current + name + "\n");
				failMessage = streamerError.Aggregate(failMessage, (string current, string name) => current + name + "\n");
				this.FailMessage = failMessage;
				if (string.IsNullOrEmpty(this.FailMessage) && previousState == Session.FFmpegState.IsBusy)
				{
					this.FailMessage = "FFmpeg Crashed.";
				}
				this._state = Session.FFmpegState.Failed;
			}
		}

		/// <summary>
		/// Order matters: leftover pipes are killed before the new arguments start the pipe source,
		/// and ConfigureFFmpegArgs must run before the Initialize calls read its arguments and
		/// Info. Run is not awaited, so Start returns at Run's first await.
		/// </summary>
		public void Start()
		{
			FFsource.PipeKill();
			ConfigureFFmpegArgs();

			Log.AddHeader("SESSION");
			Log.Add(Settings.ShortSessionSettings + "\n");
			Log.Add(Settings.ShortPresentation + "\n");

			foreach (TcpRelay relay in _relayList.ToList())
			{
				relay.Connect();
			}
			this.InitializeEncoder();
			this.InitializeStreamer();
			this.Run();
		}

		/// <summary>
		/// Only sets the state; Run performs the shutdown at its next poll.
		/// </summary>
		public void Stop()
		{
			this._state = Session.FFmpegState.Stopping;
		}

		/// <summary>
		/// Only sets the state; Run performs the forced shutdown at its next poll or wait.
		/// </summary>
		public void Kill()
		{
			this._state = Session.FFmpegState.Killing;
		}

		/// <summary>
		/// Tries every '|' alternative of every entry in list order and adds a message for each
		/// alternative found, so the result keeps list order and may repeat a message.
		/// </summary>
		private List<string> FindError(string failoutput)
		{
			return (from c in (from error in this._errorList
				from match in error.Match.Split(new char[]
				{
					'|'
				})
				select new
				{
					error,
					match
				})
				where failoutput.IndexOf(c.match) != -1
				select c).Select(c => c.error.Message).ToList<string>();
		}

		/// <summary>
		/// Each flag compares _state with a single value, so at most one of them is true at a time.
		/// </summary>
		public bool IsBusy
		{
			get
			{
				return this._state == Session.FFmpegState.IsBusy;
			}
		}

		public bool Stopping
		{
			get
			{
				return this._state == Session.FFmpegState.Stopping;
			}
		}

		public bool Killing
		{
			get
			{
				return this._state == Session.FFmpegState.Killing;
			}
		}

		public bool Stopped
		{
			get
			{
				return this._state == Session.FFmpegState.Stopped;
			}
		}

		public bool Killed
		{
			get
			{
				return this._state == Session.FFmpegState.Killed;
			}
		}

		public bool Failed
		{
			get
			{
				return this._state == Session.FFmpegState.Failed;
			}
		}

		public bool Starting
		{
			get
			{
				return this._state == Session.FFmpegState.Starting;
			}
		}
	}
}
