// Stand-in for the Windows ffmpeg build (ffmpeg\bin\ffmpeg.exe) that FFsplit downloads and runs.
// Under Mono, Process.Start runs this managed .exe. It hands its command line on to Debian's
// ffmpeg (/usr/bin/ffmpeg, or the path in the environment variable FFSPLIT_REAL_FFMPEG), which
// has no DirectShow input, no libvo_aacenc encoder and no Windows named pipes. Rewritten:
//   -f dshow -i video=<name>   ->  -re -f lavfi -i testsrc=size=WxH:rate=R, W H from the file
//                                  /tmp/FFsource/canvas ("W H", else 1280x720), R from -r (else 30)
//   -f dshow -i audio=<name>   ->  -re -f lavfi -i anullsrc (silence) for "FFsplit Playback Mixer"
//                                  and other names, a 440 Hz sine for "FFsplit Microphone Mixer";
//                                  -s/-video_size given to a dshow input (dshow's own options,
//                                  which lavfi refuses) are dropped, other input options such as
//                                  -ss and -itsoffset stay
//   libvo_aacenc               ->  aac
//   pan=2|... (force mono)     ->  pan=stereo|... (Debian's ffmpeg reads no layout "2")
//   ...midpipeIN / midpipeOUT  ->  /tmp/FFsource/midpipeIN, /tmp/FFsource/midpipeOUT (the FIFOs of
//                                  the FFsource stand-in)
//   paths with backslashes     ->  the same with slashes (not URLs, filter graphs or metadata)
// Everything else is passed on as written. ffmpeg inherits stdin, stdout and stderr, so the 'q'
// that FFsplit writes to stop it and the progress lines that FFsplit reads pass unchanged; the
// exit code is ffmpeg's.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace FFsplit.StandIn
{
    public static class FFmpeg
    {
        private const string DefaultFFmpeg = "/usr/bin/ffmpeg";
        private const string PipeFolder = "/tmp/FFsource";
        private const string CanvasFile = PipeFolder + "/canvas";
        private const string DefaultCanvasSize = "1280x720";
        private const string DefaultFrameRate = "30";

        // Options whose values are expressions, not paths: backslashes in them stay.
        private static readonly string[] ExpressionOptions = { "-filter_complex", "-lavfi", "-vf", "-af", "-filter", "-metadata", "-x264opts", "-x264-params" };

        public static int Main(string[] args)
        {
            var ffmpeg = Environment.GetEnvironmentVariable("FFSPLIT_REAL_FFMPEG");
            if (String.IsNullOrEmpty(ffmpeg))
                ffmpeg = DefaultFFmpeg;

            var startInfo = new ProcessStartInfo(ffmpeg, JoinArguments(Rewrite(args)))
            {
                UseShellExecute = false
            };

            try
            {
                using (var process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Win32Exception e)
            {
                Console.Error.WriteLine("ffmpeg stand-in: cannot start " + ffmpeg + ": " + e.Message);
                return 1;
            }
        }

        /// <summary>
        /// The command line for Debian's ffmpeg. Each DirectShow input becomes a lavfi source with
        /// -re, so that it is produced at real-time speed as a capture device would produce it.
        /// </summary>
        private static List<string> Rewrite(string[] args)
        {
            var size = CanvasSize();
            var rate = FrameRate(args);
            var result = new List<string>();
            // The options of the input being read begin at this index of result.
            var inputStart = 0;
            var dshow = false;

            for (var i = 0; i < args.Length; i++)
            {
                var arg = args[i];

                if (arg == "-f" && i + 1 < args.Length && args[i + 1] == "dshow")
                {
                    dshow = true;
                    i++;
                }
                else if (arg == "-i" && i + 1 < args.Length)
                {
                    var input = args[++i];
                    if (dshow)
                    {
                        DropDeviceOptions(result, inputStart);
                        if (result.IndexOf("-re", inputStart) < 0)
                            result.Add("-re");
                        result.Add("-f");
                        result.Add("lavfi");
                        result.Add("-i");
                        result.Add(TestSource(input, size, rate));
                    }
                    else
                    {
                        result.Add("-i");
                        result.Add(RewriteArgument(input, arg));
                    }
                    dshow = false;
                    inputStart = result.Count;
                }
                else
                {
                    result.Add(RewriteArgument(arg, i > 0 ? args[i - 1] : ""));
                }
            }
            return result;
        }

        /// <summary>
        /// Removes -s and -video_size, with their values, from the options of a DirectShow input.
        /// </summary>
        private static void DropDeviceOptions(List<string> result, int inputStart)
        {
            for (var i = inputStart; i < result.Count - 1; i++)
            {
                if (result[i] == "-s" || result[i] == "-video_size")
                {
                    result.RemoveRange(i, 2);
                    i--;
                }
            }
        }

        /// <summary>
        /// The lavfi source for a DirectShow device: "video=..." gets a test picture, "audio=..."
        /// silence, or a tone for the microphone mixer.
        /// </summary>
        private static string TestSource(string device, string size, string rate)
        {
            if (device.StartsWith("video=", StringComparison.Ordinal))
                return "testsrc=size=" + size + ":rate=" + rate;
            if (device == "audio=FFsplit Microphone Mixer")
                return "sine=frequency=440:sample_rate=44100";
            return "anullsrc=r=44100:cl=stereo";
        }

        private static string RewriteArgument(string arg, string previous)
        {
            if (arg.Contains("midpipeIN"))
                return PipeFolder + "/midpipeIN";
            if (arg.Contains("midpipeOUT"))
                return PipeFolder + "/midpipeOUT";
            if (arg == "libvo_aacenc")
                return "aac";
            if (arg.Contains("pan=2|"))
                return arg.Replace("pan=2|", "pan=stereo|");
            if (arg.Contains("\\") && !arg.Contains("://") && Array.IndexOf(ExpressionOptions, previous) < 0)
                return arg.Replace('\\', '/');
            return arg;
        }

        /// <summary>
        /// "WxH" from the canvas file that the FFsource stand-in writes at the start of a session.
        /// </summary>
        private static string CanvasSize()
        {
            try
            {
                var parts = File.ReadAllText(CanvasFile).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                int width, height;
                if (parts.Length >= 2 && Int32.TryParse(parts[0], out width) && Int32.TryParse(parts[1], out height) && width > 0 && height > 0)
                    return width + "x" + height;
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return DefaultCanvasSize;
        }

        /// <summary>
        /// The value of the first -r of the command line.
        /// </summary>
        private static string FrameRate(string[] args)
        {
            for (var i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "-r" && args[i + 1].Length > 0)
                    return args[i + 1];
            }
            return DefaultFrameRate;
        }

        /// <summary>
        /// Mono's Process splits the argument string like a shell, so each argument is put in
        /// single quotes, a quote inside written as '\''.
        /// </summary>
        private static string JoinArguments(List<string> args)
        {
            var line = new StringBuilder();
            foreach (var arg in args)
            {
                if (line.Length > 0)
                    line.Append(' ');
                line.Append('\'').Append(arg.Replace("'", "'\\''")).Append('\'');
            }
            return line.ToString();
        }
    }
}
