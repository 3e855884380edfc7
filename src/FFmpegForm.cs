/*
 * A Windows form that makes sure an ffmpeg executable is available under Settings.WorkLocation,
 * and installs it from a zip archive on a configured server when needed. The constructor chooses
 * the form's message. If no binary exists, it shows the install text. If the first line of the
 * local version output differs from a version string downloaded from the server, it shows the
 * update text. Otherwise it runs the binary and records which libraries it reports. Accept starts
 * an asynchronous download. Completed then checks the file's size against a HEAD request, extracts
 * the archive, and either closes the form or offers a retry. Cancel ends the application.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;
using Ionic.Zip;

namespace FFsplit
{
    public partial class FFmpegForm : Form
    {
        /// <summary>
        /// The archive name is used twice: appended to DownloadUrl on the server, and as the local
        /// file directly under Settings.WorkLocation.
        /// </summary>
        private const string FileName = "ffmpeg.zip";
        /// <summary>
        /// The value is read from app settings on every access, with a built-in fallback. It is
        /// concatenated directly with "version" and FileName, so it must end with a slash.
        /// </summary>
        private static string DownloadUrl => ConfigurationManager.AppSettings["FFmpegUrl"] ?? "https://www.streamtool.example/downloads/ffmpeg/bin/";
        /// <summary>
        /// These flags are set only by CheckFile. They stay false when the constructor takes the
        /// missing or update branch.
        /// </summary>
        public bool Libmp3Lame;
        public bool Librtmp;
        public bool Libx264;
        private readonly string _noFFmpegText = string.Concat(Environment.NewLine, "A valid FFmpeg binary is required to continue.", Environment.NewLine, Environment.NewLine, "FFmpeg is a Free Software that allows you to encode and stream videos captured by FFsplit. For more information, please visit http://ffmpeg.org/", Environment.NewLine, Environment.NewLine, "Do you want to download and install FFmpeg?", Environment.NewLine, Environment.NewLine);
        private readonly string _outOfDateFFmpegText = string.Concat(Environment.NewLine, "A newer version of FFmpeg was found.", Environment.NewLine, Environment.NewLine, "FFsplit requires the latest version for proper operation.", Environment.NewLine, Environment.NewLine, "FFmpeg is Free Software that allows you to encode and stream videos captured by FFsplit. For more information, please visit http://ffmpeg.org/", Environment.NewLine, Environment.NewLine, "Do you want to download and install FFmpeg?");


        public FFmpegForm()
        {
            InitializeComponent();
            Style.ApplyDpiCorrection(this);
            Style.ApplyColorScheme(this);

            // UpdateAvailable is read only when Exist is true. Exist may pass through the
            // configured path while the version probe runs the work-location binary. If that probe
            // fails, UpdateAvailable is false, and CheckFile returns early on the missing file.
            if (!Exist)
            {
                Text = @"FFmpeg not found!";
                FFmpegInfoTextBox.Text = _noFFmpegText;
            }
            else if (UpdateAvailable)
            {
                Text = @"New FFmpeg update!";
                FFmpegInfoTextBox.Text = _outOfDateFFmpegText;
            }
            else
            {
                CheckFile(Settings.WorkLocation + @"ffmpeg\bin\ffmpeg.exe");
            }
        }

        /// <summary>
        /// Each read launches the local executable and makes a blocking web request. As a side
        /// effect it writes Settings.FFmpegLatestVersion. The comparison is exact and ordinal, so a
        /// server reply with a trailing newline counts as an update. When either side returns the
        /// "ERROR" sentinel, the result is false and the setting is left unchanged.
        /// </summary>
        public bool UpdateAvailable
        {
            get
            {
                var localVersion = GetLocalVersion();
                var latestVersion = GetLatestVersion();

                if (latestVersion != "ERROR" && localVersion != "ERROR")
                {
                    Settings.FFmpegLatestVersion = string.Equals(localVersion, latestVersion, StringComparison.Ordinal);
                    return !Settings.FFmpegLatestVersion;
                }
                return false;
            }
        }

        /// <summary>
        /// Runs the update check off the UI thread.
        /// </summary>
        public Task<bool> CheckForUpdate()
        {
            // The property, including its write to Settings, runs on a thread-pool thread.
            return Task.Run(() => UpdateAvailable);
        }

        /// <summary>
        /// Sealing this override means the constructor's assignments to this virtual member cannot
        /// reach a derived override.
        /// </summary>
        public override sealed string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
        public bool Exist
        {
            get
            {
                // The bundled location is checked first. The configured FfmpegLocation is
                // consulted only when Settings.Current is not null.
                if (File.Exists(Settings.WorkLocation + @"ffmpeg\bin\ffmpeg.exe"))
                    return true;

                if (Settings.Current != null && File.Exists(Settings.Current.Main.FfmpegLocation))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// The method polls every 100 ms until the process exits, then keeps only the first output
        /// line with carriage returns removed. For example, "ffmpeg version X\r\nbuilt with..."
        /// becomes "ffmpeg version X". Any exception, including a missing executable, becomes
        /// "ERROR".
        /// </summary>
        private string GetLocalVersion()
        {
            try
            {
                using (var p = new Process())
                {
                    p.StartInfo.FileName = Settings.WorkLocation + @"ffmpeg\bin\ffmpeg.exe";
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.Arguments = "-version";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.Verb = "runas";
                    p.StartInfo.WorkingDirectory = Settings.WorkLocation;
                    p.Start();

                    while (!p.HasExited)
                    {
                        Thread.Sleep(100);
                    }
                    return p.StandardOutput.ReadToEnd().Split('\n')[0].Replace("\r", string.Empty);
                }
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// Returns the server's response body unchanged, or "ERROR" on any failure.
        /// </summary>
        private string GetLatestVersion()
        {
            var wc = new WebClient();
            try
            {
                return wc.DownloadString(new Uri(DownloadUrl + "version"));
            }
            catch (Exception)
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// Sets each flag when its library name appears anywhere in the version output. If the file
        /// is missing, this does nothing and the flags keep their previous values.
        /// </summary>
        public void CheckFile(string location)
        {
            if (!File.Exists(location)) return;
            using (var p = new Process())
            {
                p.StartInfo.FileName = location;
                p.StartInfo.Arguments = "-version";
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.Verb = "runas";
                p.StartInfo.WorkingDirectory = Settings.WorkLocation;
                p.Start();
                var str = p.StandardOutput.ReadToEnd();
                Libmp3Lame = str.IndexOf("libmp3lame") != -1;
                Librtmp = str.IndexOf("librtmp") != -1;
                Libx264 = str.IndexOf("libx264") != -1;
            }
        }

        /// <summary>
        /// The old archive and the whole ffmpeg folder are removed before the download starts.
        /// After a failure, Exist is therefore false until a retry succeeds. Both buttons stay
        /// disabled until Completed runs.
        /// </summary>
        private void DownloadandInstallFFmpeg()
        {
            try
            {
                if (File.Exists(Settings.WorkLocation + FileName))
                    File.Delete(Settings.WorkLocation + FileName);
                if (!Directory.Exists(Settings.WorkLocation))
                    Directory.CreateDirectory(Settings.WorkLocation);
                if (Directory.Exists(Settings.WorkLocation + @"ffmpeg\"))
                    Directory.Delete(Settings.WorkLocation + @"ffmpeg\", true);

                progressBar.Visible = true;
                AcceptButton.Enabled = false;
                CancelButton.Enabled = false;
                using (var client = new WebClient())
                {
                    client.DownloadFileCompleted += Completed;
                    client.DownloadProgressChanged += ProgressChanged;
                    // WebClient raises the progress and completion events through the
                    // synchronization context captured here on the UI thread, so the handlers may
                    // touch controls.
                    client.DownloadFileAsync(new Uri(DownloadUrl + FileName), Settings.WorkLocation + FileName);
                }
            }
            catch (Exception ex)
            {
                var fd = new DialogBox("FFsplit Error!", (ex.Message + "\n\n" + ex.StackTrace), MessageBoxButtons.OK, false, false)
                {
                    MessageAlignment = ContentAlignment.TopLeft,
                    MessagePadding = new Padding(25)
                };
                fd.ShowDialog(this);
            }
        }

        /// <summary>
        /// Mirrors the download's percentage on the progress bar.
        /// </summary>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// A single error flag runs through the stages of size check, extraction and finish. Each
        /// later stage runs only if no earlier stage set the flag.
        /// </summary>
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            var error = e.Error != null;
            if (error)
                FFmpegInfoTextBox.AppendText("Failed to download files. Please try again later or contact FFsplit support.");

            // A HEAD request to the same URL supplies the expected size. For example, if the
            // server reports 1000 bytes and the file has 999, the download is treated as failed. A
            // reported length of 0 is also treated as a missing file.
            var myWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(DownloadUrl + FileName));
            myWebRequest.Method = "HEAD";

            if (!error)
            using (var myWebResponse = (HttpWebResponse)myWebRequest.GetResponse())
            {
                var contentLength = myWebResponse.ContentLength;
                if (contentLength == 0)
                {
                    FFmpegInfoTextBox.AppendText("Failed to locate files. Please try again later or contact FFsplit support.");
                    error = true;
                }

                if (File.Exists(Settings.WorkLocation + FileName))
                {
                    var file = new FileInfo(Settings.WorkLocation + FileName);
                    if (file.Length != contentLength)
                    {
                        FFmpegInfoTextBox.AppendText("Failed to download files. Please try again later or contact FFsplit support.");
                        error = true;
                    }
                }
            }

            // Each entry is extracted into the work location, overwriting existing files. The
            // archive's internal paths must place ffmpeg\bin\ffmpeg.exe there for Exist to succeed
            // later. A failing entry appends a message and extraction moves on to the next entry.
            if (!error)
            {
                //extracting
                var location = Settings.WorkLocation;
                using (var zip = ZipFile.Read(Settings.WorkLocation + FileName))
                {
                    foreach (var fileEntry in zip)
                    {
                        try
                        {
                            fileEntry.Extract(location, ExtractExistingFileAction.OverwriteSilently);
                        }
                        catch
                        {
                            FFmpegInfoTextBox.AppendText("Failed to extract files. Please try again later or contact FFsplit support.");
                            error = true;
                        }
                    }
                }
            }

            // On error the archive is kept and Accept becomes Retry. Cancel is not re-enabled
            // here. On success the archive is deleted and the form closes.
            if (error)
            {
                AcceptButton.Text = @"Retry";
                AcceptButton.Enabled = true;
            }
            else
            {
                if (File.Exists(Settings.WorkLocation + FileName))
                    File.Delete(Settings.WorkLocation + FileName);
                Close();
            }
        }

        /// <summary>
        /// Ends the whole application rather than closing only this form.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Also serves as Retry. Each call clears the previous archive and folder before
        /// downloading again.
        /// </summary>
        private void AcceptButton_Click(object sender, EventArgs e)
        {
            DownloadandInstallFFmpeg();
        }
    }
}
