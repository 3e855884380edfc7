using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using FFsplit.Controls;
using FFsplit.Core;
using FFsplit.Forms;
using Xunit;

namespace FFsplit.Tests
{
    public class SessionTests
    {
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "ffsplit-session-tests");

        [DllImport("libc")]
        private static extern int flock(int fd, int operation);

        // Sessions use the FIFOs in /tmp/FFsource, which other programs share.
        private static void Locked(Action job)
        {
            using (var file = new FileStream("/tmp/ffsplit-session.lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                flock((int)file.SafeFileHandle.DangerousGetHandle(), 2);
                job();
            }
        }

        private static ServiceProfile Recording(string savePath) =>
            new ServiceProfile { ProfileName = "Rec", Service = "Local Recording", Active = true, SavePath = savePath, FilenamePrefix = "rec", FileFormat = "MP4", FilenameTimestamp = "" };

        private static ServiceProfile Custom(string server) => new ServiceProfile { ProfileName = "Live", Service = "Custom", Active = true, Server = server, StreamKey = "key" };

        // Saves quiet settings with the ffmpeg stand-in, a 320x240 encode profile and the given outputs.
        private static void SaveSettings(Action<SettingClass> change, params ServiceProfile[] outputs)
        {
            var settings = MainFormTests.SaveQuietSettings(null);
            settings.Main.FfmpegLocation = Path.Combine(Path.GetDirectoryName(typeof(SessionTests).Assembly.Location), "standin", "ffmpeg.exe");
            settings.EncodeProfileList[0].Width = "320";
            settings.EncodeProfileList[0].Height = "240";
            settings.ServiceProfileList = outputs.ToList();
            change(settings);
            Settings.SaveSettings();
        }

        private static bool Listening(int port) =>
            IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(listener => listener.Port == port);

        // A free port above 32767.
        private static int FreePort()
        {
            var port = 40000;
            while (Listening(port)) port++;
            return port;
        }

        private static bool PumpUntil(Func<bool> condition, int seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        // Runs a job on the main window; a timer notes and closes every modal window.
        private static List<string> WithMainForm(Action<MainForm, Button> job)
        {
            var messages = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (var modal in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                {
                    messages.Add(modal is DialogBox ? ((DialogBox)modal).Message : modal.Text);
                    modal.Close();
                }
            };
            var main = new MainForm();
            try
            {
                main.Show();
                Application.DoEvents();
                timer.Start();
                job(main, Field<Button>(main, "StartButton"));
            }
            finally
            {
                // A job that failed midway leaves no session behind.
                Call(main, "KillSession");
                main.Close();
                Application.DoEvents();
                timer.Dispose();
            }
            return messages;
        }

        private static T Field<T>(object owner, string name) => MainFormTests.Field<T>(owner, name);

        private static void Call(MainForm main, string method, params object[] arguments) =>
            typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, arguments);

        private static void Click(MainForm main) => Call(main, "StartButton_Click", main, EventArgs.Empty);

        private static string Status(MainForm main) => Field<SessionTextBox>(main, "sessionTextBox").Text;

        private static string Probe(string file)
        {
            var probe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_type,width,height " + file) { UseShellExecute = false, RedirectStandardOutput = true });
            var streams = probe.StandardOutput.ReadToEnd();
            probe.WaitForExit();
            return streams;
        }

        // The encoder's and the streamer's arguments built from the current settings, with PORT for the relay's port.
        private static string[] Arguments()
        {
            var session = new Session();
            Locked(() =>
            {
                typeof(Session).GetMethod("ConfigureFFmpegArgs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(session, null);
                FFsource.PipeKill();
            });
            return new[] { Field<string>(session, "_encoderArgs"), Regex.Replace(Field<string>(session, "_streamerArgs"), ":4[0-9]{3}/", ":PORT/") };
        }

        [Fact]
        public void ArgumentsForARecordingAndAStream()
        {
            SaveSettings(settings => settings.Capture.AudioShift = 200, Recording("/rec"), Custom("rtmp://127.0.0.1:1935/live"));
            var outputs = Settings.Current.ServiceProfileList;
            outputs[1].OutputType = (int)ServiceProfile.OutputTypes.VideoOnly;
            var arguments = Arguments();
            Assert.StartsWith(@"-y -f dshow -i video=""FFsource"" -f dshow -i audio=""FFsplit Playback Mixer"" -f dshow -i audio=""FFsplit Microphone Mixer"""
                + @" -filter_complex ""[1:0]adelay=200|200[a1];[a1][2:0]amix=inputs=2:duration=shortest"" -vcodec libx264 -preset veryfast -g 60", arguments[0]);
            Assert.EndsWith(@" -acodec libvo_aacenc -ab 128k -ac 2 -ar 44100 -r 30 -r 30 -f mpegts \\.\pipe\midpipeIN", arguments[0]);
            var metadata = @" -flags +bitexact -metadata encoder=""" + Global.NameVersion + @"""";
            Assert.Equal(@" -analyzeduration 700000 -y -f mpegts -i \\.\pipe\midpipeOUT -vcodec copy -acodec libvo_aacenc -ab 128k -ac 2 -ar 44100"
                + metadata + @" -f mp4 ""/rec\rec.mp4"" -vcodec copy -an" + metadata
                + @" -f flv ""rtmp://127.0.0.1:PORT/live/key flashver=FMLE/3.0\20(compatible;\20FMSc\201.0)""", arguments[1]);

            // Only the microphone, delayed by 500 ms as the playback audio would be, to an audio-only output.
            Settings.Current.Capture.AudioInput = "None";
            Settings.Current.Capture.MicShift = 500;
            outputs[1].OutputType = (int)ServiceProfile.OutputTypes.AudioOnly;
            arguments = Arguments();
            Assert.Contains(@" -f dshow -itsoffset 0.5 -i audio=""FFsplit Microphone Mixer"" -vcodec libx264", arguments[0]);
            Assert.Contains(" -vn -acodec libvo_aacenc -ab 128k -ac 2 -ar 44100 -flags +bitexact", arguments[1]);
        }

        [Fact]
        public void ProgressLinesOfFFmpeg5AreParsed()
        {
            Settings.Current = Settings.DefaultSettings(null);
            var info = new SessionInfo(new List<string>());
            Action<string> line = text => info.StreamerErrorReceived(null, (DataReceivedEventArgs)Activator.CreateInstance(typeof(DataReceivedEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { text }, null));

            line("[rtmp @ 0x55936128d300] Cannot read RTMP handshake response");
            Assert.False(info.IsLive);
            line("frame=  107 fps= 30 q=28.0 size=     245kB time=00:00:02.83 bitrate= 707.6kbits/s dup=1 drop=2 speed=0.798x    ");
            Assert.True(info.IsLive);
            var data = info.StreamerData[0];
            Assert.Equal(new object[] { 107, 30, 28.0f, 245UL, TimeSpan.FromMilliseconds(2830), 708UL, 1, 2 },
                new object[] { data.TotalFrames, data.FramerateCurrent, data.QIndex, data.TotalBandwidth, data.TimeElapsed, data.BitrateCurrent, data.DuplicateFrames, data.FramesDroppedTotal });
            Assert.Equal("[rtmp @ 0x55936128d300] Cannot read RTMP handshake response", info.StreamerFull);
        }

        [Fact]
        public void RecordingStartsShowsItsStatusStopsAndPlays()
        {
            SaveSettings(settings => { }, Recording(Folder));

            List<string> messages = null;
            Locked(() => messages = WithMainForm((main, start) =>
            {
                Click(main);
                Assert.Equal("Stop", start.Text);
                Assert.True(PumpUntil(() => Regex.IsMatch(Status(main), "^Status:\t\tRecording\r?\n(.*\n)*Length:\t\t[1-9][0-9]*s\r?\nFile Size:\t\t[1-9]"), 30), Status(main));

                Click(main);
                Assert.Equal("Kill", start.Text);
                Assert.True(PumpUntil(() => start.Text == "Start", 30));
                Assert.StartsWith("Status:\t\tStopped", Status(main));
            }));
            Assert.Empty(messages);
            var streams = Probe(Path.Combine(Folder, "rec.mp4"));
            Assert.Contains("codec_type=video\nwidth=320\nheight=240", streams);
            Assert.Contains("codec_type=audio", streams);
        }

        [Fact]
        public void StreamAndRecordingGoLiveAfterTheDelayAndKillEndsThem()
        {
            var port = FreePort();
            var received = Path.Combine(Folder, "received.flv");
            SaveSettings(settings => settings.Session.Delay = 11, Recording(Folder), Custom("rtmp://127.0.0.1:" + port + "/live"));

            Locked(() =>
            {
                var server = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -listen 1 -i rtmp://127.0.0.1:" + port + "/live/key -c copy " + received) { UseShellExecute = false });
                try
                {
                    WithMainForm((main, start) =>
                    {
                        Click(main);
                        Assert.StartsWith("Status:\t\tStarting in 11s", Status(main));
                        Assert.True(PumpUntil(() => Status(main).StartsWith("Status:\t\tLive + Recording"), 30), Status(main));
                        Assert.True(Field<ToolStripMenuItem>(main, "LiveIndicatorItem").Visible);
                        Assert.Contains("Live + Recording", Field<NotifyIcon>(main, "TrayIcon").Text);

                        // The streamer stops 6 s after the encoder; Kill is offered after 5 s.
                        Click(main);
                        Assert.False(start.Enabled);
                        Assert.True(PumpUntil(() => start.Enabled, 10));
                        Assert.Equal("Kill", start.Text);
                        Click(main);
                        Assert.True(PumpUntil(() => start.Text == "Start", 3));
                        Assert.StartsWith("Status:\t\tKilled", Status(main));
                    });
                    Assert.True(server.WaitForExit(5000));
                }
                finally
                {
                    if (!server.HasExited) server.Kill();
                }
            });
            Assert.Contains("codec_type=video\nwidth=320\nheight=240", Probe(received));
        }

        [Fact]
        public void StoppingBeforeTheStreamerStartsClosesTheRelay()
        {
            SaveSettings(settings => settings.Session.Delay = 11, Custom("rtmp://127.0.0.1:" + FreePort() + "/live"));

            Locked(() => WithMainForm((main, start) =>
            {
                Click(main);
                var relay = Field<List<TcpRelay>>(Field<Session>(main, "_session"), "_relayList")[0];
                Assert.True(PumpUntil(() => Listening(relay.Randomport), 5));
                Click(main);
                Assert.True(PumpUntil(() => !Listening(relay.Randomport), 5));
            }));
        }

        [Fact]
        public void AnUnreachableServerEndsTheSessionWithItsFailure()
        {
            SaveSettings(settings => { }, Custom("rtmp://127.0.0.1:" + FreePort() + "/live"));

            List<string> messages = null;
            Locked(() => messages = WithMainForm((main, start) =>
            {
                Click(main);
                Assert.True(PumpUntil(() => start.Text == "Start", 30), Status(main));
                Assert.StartsWith("Status:\t\tFailed", Status(main));
                Assert.False(main.IsSessionActive());
            }));
            Assert.Equal(new[] { "RTMP Error.\n\n\nSee debug log for more information." }, messages);
        }

        [Fact]
        public void StartIsRefusedWithoutOutputsWithAFolderThatCannotBeMadeOrAServiceWithoutServer()
        {
            SaveSettings(settings => settings.ServiceProfileList.ForEach(output => output.Active = false), Recording("/proc/ffsplit"), Custom(""));

            var messages = WithMainForm((main, start) =>
            {
                var outputs = Settings.Current.ServiceProfileList;
                Click(main);
                outputs[0].Active = true;
                Click(main);
                outputs[0].Active = false;
                outputs[1].Active = true;
                Click(main);
                Assert.Equal("Start", start.Text);
            });
            Assert.Equal(new[] { "Please select one or more output stream destinations.", "Options", "Output directory for local recordings is invalid:\n/proc/ffsplit",
                "One or more selected streaming services has incomplete info." }, messages);
        }

        [Fact]
        public void SessionMenuAndVolumeControlsChangeTheSettings()
        {
            SaveSettings(settings => settings.EncodeProfileList.Add(Settings.DefaultEncodeProfile()), Custom("rtmp://127.0.0.1/live"), Recording(Folder));

            WithMainForm((main, start) =>
            {
                var settings = Settings.Current;
                Call(main, "PopulateSessionMenu");
                var outputs = Field<ToolStripMenuItem>(main, "ServiceMenu").DropDownItems;
                Assert.Equal(new[] { "Live", "", "Rec", "", "Configure" }, outputs.Cast<ToolStripItem>().Select(item => item.Text));
                outputs[2].PerformClick();
                outputs[0].PerformClick();
                Assert.Equal(new[] { false, false }, settings.ServiceProfileList.Select(output => output.Active));
                Field<ToolStripMenuItem>(main, "EncoderMenu").DropDownItems[1].PerformClick();
                Assert.Equal(1, settings.Session.PrimaryEncodeProfile);
                Assert.True(Renderer.IsRunning);

                var volume = Field<VolumeControl>(main, "MainVolumeControl");
                volume.Value = 7;
                Call(main, "muteMicButton_Click", main, EventArgs.Empty);
                Assert.Equal(new object[] { 7, false, 10, true }, new object[] { settings.Capture.AudioLevel, settings.Capture.AudioMute, settings.Capture.MicLevel, settings.Capture.MicMute });
                // The stand-in reports a level of 0; a meter that cannot start shows 100.
                Assert.Equal(0, volume.CurrentVolume);
            });
        }
    }
}
