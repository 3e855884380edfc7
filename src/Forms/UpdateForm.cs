/*
 * Implements a dialog that checks a remote version list, shows the notes for the versions between
 * the installed and offered build, and then downloads and starts a new setup program.
 * CheckForUpdate reads the list, stores the chosen version in _available and fills the text box
 * through PrintVersionInfo. DownloadAndRunUpdate fetches Setup.exe asynchronously; Completed then
 * compares its size with the server's, stores that version's notes as a local baseline, launches
 * the installer and exits. If the option checkbox is ticked, the program and work folders are also
 * cleared. A check must set _available before an update is run, or the running version is
 * downloaded.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using FFsplit.Core;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;

namespace FFsplit.Forms
{
    public partial class UpdateForm : Form
    {
        /// <summary>
        /// Read from the app settings on every access, falling back to a built-in base address;
        /// every request URL is this base plus a version folder and a file name.
        /// </summary>
        private static string UpdateUrl => ConfigurationManager.AppSettings["UpdateUrl"] ?? "https://www.updates.example/downloads/";
        private bool _updateAvailable;
        /// <summary>
        /// Both version strings start as the running version, so before a check finishes any URL
        /// built from _available points at the installed build's folder.
        /// </summary>
        private string _available = Global.Version.ToString();
        private string _installed = Global.Version.ToString();
        public bool UpdateAvailable
        {
            get { return _updateAvailable; }
        }
        public UpdateForm()
        {
            InitializeComponent();
            FormatInstalledLabel();
            LabelAvailable.Text = "?";
            Text = "FFsplit Update";
            Style.ApplyDpiCorrection(this);
            Style.ApplyColorScheme(this);
        }
        /// <summary>
        /// Sealed, so the assignment in the constructor cannot reach an override in a derived
        /// class.
        /// </summary>
        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
        private void DownloadAndRunUpdate()
        {
            // The old installer is removed first so the download writes a fresh file at the same
            // path that Completed measures and launches.
            if (File.Exists(Settings.WorkLocation + "Setup.exe"))
            {
                File.Delete(Settings.WorkLocation + "Setup.exe");
            }
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFileCompleted += Completed;
                wc.DownloadProgressChanged += ProgressChanged;
                wc.DownloadFileAsync(
                    new Uri(UpdateUrl + _available + "/Setup.exe"),
                    Settings.WorkLocation + "Setup.exe");
            }
            // Disabled while the download runs; Completed enables it again, labelled Retry, only
            // when the size check fails.
            UpdateButton.Enabled = false;
            progressBar1.Visible = true;
        }
        /// <summary>
        /// Entries are space-separated "a.b.c.d channel" lines, where channel is test, stable or
        /// unstable. The result depends on where the installed and offered versions sit in that
        /// list. Any exception in the block ends in the failure message with no update offered.
        /// </summary>
        public async Task CheckForUpdate()
        {
            CheckButton.Enabled = false;
            bool updateAvailable = false;
            var request = (HttpWebRequest)WebRequest.Create(new Uri(UpdateUrl + "version"));
            // Timeout is in milliseconds, so this allows 100 seconds.
            request.Timeout = 100000;
            try
            {
                using (var response = await request.GetResponseAsync())
                using (var sr = new StreamReader(response.GetResponseStream()))
                {
                    String result = sr.ReadToEnd();
                    String[] versions = result.Split('\n');
                    foreach (String line in versions.Reverse())
                    {
                        String[] split = line.Split(' ');
                        String[] vsplit = split[0].Split('.');
                        if (vsplit[3] == "0")
                        {
                            if (split[1] == "test" || split[1] == "stable")
                            {
                                LabelAvailable.Text = vsplit[0] + "." + vsplit[1] + "." + vsplit[2] + " Release Build";
                                _available = split[0];
                                break;
                            }
                        }
                        else if (split[1] != "unstable")
                        {
                            LabelAvailable.Text = vsplit[0] + "." + vsplit[1] + "." + vsplit[2] + "." + vsplit[3];
                            _available = split[0];
                            break;
                        }
                    }
                    _installed = Global.Version.ToString();
                    FormatInstalledLabel();
                    // These positions order the versions: a larger index is newer. A version that
                    // is not listed gives -1.
                    int lastInstalled = Array.FindIndex(versions, x => x.Contains(_installed));
                    int lastAvailable = Array.FindIndex(versions, x => x.Contains(_available));
                    int lastStableIndex;
                    String lastStable = "0.6.0.9";
                    // Walks back from the installed entry toward the top, overwriting lastStable
                    // on every line containing "stable". If the installed version is not found,
                    // the loop does not run and the default string stays.
                    for (lastStableIndex = lastInstalled; lastStableIndex >= 0; lastStableIndex--)
                    {
                        if (versions[lastStableIndex].IndexOf("stable") != -1)
                        {
                            lastStable = versions[lastStableIndex].Split(' ')[0];
                        }
                    }
                    int lastStableAvailableIndex = Array.FindIndex(versions, x => x.Contains(lastStable));
                    if (lastStable != "0.6.0.9")
                    {
                        String[] lastStableSplit = lastStable.Split('.');
                        lastStable = lastStableSplit[0] + "." + lastStableSplit[1] + "." + lastStableSplit[2];
                    }
                    if (lastAvailable > lastInstalled)
                    {
                        // The revert wording is used only when the offered build is a release
                        // (revision 0) and the stable entry found lies before the installed one.
                        if (lastStableAvailableIndex < lastInstalled)
                        {
                            if (_available.Split('.')[3] == "0")
                            {
                                richTextBox1.Text = Environment.NewLine + "This update will revert back to " + lastStable + " and apply the following changes:" + Environment.NewLine;
                            }
                            else
                            {
                                richTextBox1.Text = Environment.NewLine + "This update will add the following changes:" + Environment.NewLine;
                            }
                        }
                        else
                        {
                            richTextBox1.Text = Environment.NewLine + "This update will add the following changes:" + Environment.NewLine;
                        }
                        // Prints notes for every entry after the installed one up to and including
                        // the offered one. A release target shows only lines containing "stable";
                        // any other target shows only lines containing "test".
                        for (int i = lastInstalled + 1; i < lastAvailable + 1; i++)
                        {
                            if (_available.Split('.')[3] == "0")
                            {
                                if (versions[i].IndexOf("stable") != -1)
                                {
                                    String[] bereh = versions[i].Split(' ');
                                    await PrintVersionInfo(bereh[0]);
                                }
                            }
                            else
                            {
                                if (versions[i].IndexOf("test") != -1)
                                {
                                    String[] bereh = versions[i].Split(' ');
                                    await PrintVersionInfo(bereh[0]);
                                }
                            }
                        }
                        updateAvailable = true;
                    }
                    else
                    {
                        if (lastAvailable < lastInstalled)
                        {
                            richTextBox1.Text = Environment.NewLine + "This update will remove the following changes:" + Environment.NewLine;
                            // The loop starts at lastAvailable and counts down while i >=
                            // lastAvailable, so its body runs once, for the offered entry only.
                            for (int i = lastAvailable; i >= lastAvailable; i--)
                            {
                                if (_available.Split('.')[3] == "0")
                                {
                                    if (versions[i].IndexOf("stable") != -1)
                                    {
                                        String[] bereh = versions[i].Split(' ');
                                        await PrintVersionInfo(bereh[0]);
                                    }
                                }
                                else
                                {
                                    if (versions[i].IndexOf("test") != -1)
                                    {
                                        String[] bereh = versions[i].Split(' ');
                                        await PrintVersionInfo(bereh[0]);
                                    }
                                }
                            }
                            updateAvailable = true;
                        }
                        else
                        {
                            // Same position in the list, so the notes file decides. The local copy
                            // of the offered version's notes is downloaded only when missing;
                            // Completed also rewrites it after each download.
                            if (!File.Exists(Settings.WorkLocation + "version"))
                            {
                                using (WebClient wc = new WebClient())
                                {
                                    wc.DownloadFile(
                                        new Uri(UpdateUrl + _available + "/version"),
                                        Settings.WorkLocation + "version");
                                }
                            }
                            var request2 = (HttpWebRequest)WebRequest.Create(new Uri(UpdateUrl + _available + "/version"));
                            using (var response2 = await request2.GetResponseAsync())
                            using (var srInstalled = new StreamReader(response2.GetResponseStream()))
                            using (var srAvailable = new StreamReader(Settings.WorkLocation + "version"))
                            {
                                var availableRString = srAvailable.ReadToEnd();
                                String installedRString = srInstalled.ReadToEnd();
                                // Equal text means nothing changed. Different text marks the same
                                // version number as a hotfix and offers it again.
                                if (availableRString == installedRString)
                                {
                                    richTextBox1.Text = Environment.NewLine + "No new updates found. FFsplit is currently up-to-date.";
                                }
                                else
                                {
                                    await PrintVersionInfo(_available);
                                    LabelAvailable.Text += " Hotfix";
                                    updateAvailable = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Add("Failed to update", ex, Log.Type.Error);
                richTextBox1.Text = Environment.NewLine + "Failed to check for updates. Please try again later or contact FFsplit support.";
            }
            // Copied to the field only after all branches, so UpdateAvailable reports false
            // whenever the check threw.
            _updateAvailable = updateAvailable;
            if (_updateAvailable)
            {
                UpdateButton.Enabled = true;
                // Placed 10 pixels right of the available-version label after its text changed,
                // and one pixel higher.
                checkBox1.Location = new System.Drawing.Point(LabelAvailable.Location.X + LabelAvailable.Width + 10, LabelAvailable.Location.Y - 1);
                checkBox1.Visible = true;
            }
            CheckButton.Enabled = true;
        }
        /// <summary>
        /// Fetches a version's notes file and appends only formatted lines. A leading "-" becomes a
        /// bullet; one or two leading tabs before "-" give a bullet indented by two or four extra
        /// spaces. An empty line adds a line break, and all other lines are dropped.
        /// </summary>
        private async Task PrintVersionInfo(string version)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri(UpdateUrl + version + "/version"));
            using (var response = await request.GetResponseAsync())
            using (var sr = new StreamReader(response.GetResponseStream()))
            {
                String[] lines = sr.ReadToEnd().Split('\n');
                foreach (String line in lines)
                {
                    // A StringBuilder lets single characters be replaced in place before
                    // appending.
                    StringBuilder b = new StringBuilder(line);
                    if (line == "")
                    {
                        richTextBox1.AppendText(Environment.NewLine);
                    }
                    else if (b[0] == '-')
                    {
                        b[0] = '•';
                        richTextBox1.AppendText(Environment.NewLine + b);
                    }
                    else if (b[0] == '\t' && b[1] == '-')
                    {
                        b[0] = ' ';
                        b[1] = '•';
                        richTextBox1.AppendText(Environment.NewLine + "  " + b);
                    }
                    else if (b[0] == '\t' && b[1] == '\t' && b[2] == '-')
                    {
                        b[0] = ' ';
                        b[1] = ' ';
                        b[2] = '•';
                        richTextBox1.AppendText(Environment.NewLine + "    " + b);
                    }
                }
            }
        }
        private async void CheckButton_Click(object sender, EventArgs e)
        {
            await CheckForUpdate();
        }
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100, matching the progress bar's default range.
            progressBar1.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Runs when the asynchronous download ends. A HEAD request reads only the server's
        /// reported size for the same file, so the local file's length can be compared without
        /// downloading it again.
        /// </summary>
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            bool failure = false;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(UpdateUrl + _available + "/Setup.exe"));
            request.Method = "HEAD";

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            { 
                long remoteSize = response.ContentLength; 
                // Zero is taken as the file missing on the server. The size comparison below still
                // runs and may replace the message.
                if (remoteSize == 0)
                {
                    richTextBox1.Text = Environment.NewLine + "Failed to locate files. Please try again later or contact FFsplit support.";
                    failure = true;
                }
                if (File.Exists(Settings.WorkLocation + "Setup.exe"))
                {
                    FileInfo fi = new FileInfo(Settings.WorkLocation + "Setup.exe");
                    if (fi.Length != remoteSize)
                    {
                        richTextBox1.Text = Environment.NewLine + "Failed to download files. Please try again later or contact FFsplit support.";
                        failure = true;
                    }
                }
            }
            // Stores the offered version's notes locally whether or not the download succeeded;
            // the next check compares against this copy to detect a hotfix.
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(
                    new Uri(UpdateUrl + _available + "/version"),
                    Settings.WorkLocation + "version");
            }
            if (failure)
            {
                UpdateButton.Text = "Retry";
                UpdateButton.Enabled = true;
            }
            else
            {
                // The installer is started before this process exits, so the clean-up below runs
                // while it starts.
                Process.Start(Settings.WorkLocation + "Setup.exe");
                DeleteFilters();                
                if (checkBox1.Checked)
                {
                    RecursiveDelete(Application.StartupPath);
                    RecursiveDelete(Settings.WorkLocation);
                }
                // Ends the process at once instead of closing the form, so no further handlers
                // run.
                Environment.Exit(0);
            }
        }
        private void FormatInstalledLabel()
        {
            // Shows all four version parts, while the available label shows three parts for
            // release builds.
            LabelInstalled.Text = Global.Version.Major + "." + Global.Version.Minor + "." + Global.Version.Build + "." + Global.Version.Revision;
        }
        private async void UpdateForm_Shown(object sender, EventArgs e)
        {
            await CheckForUpdate();
        }
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            DownloadAndRunUpdate();
        }
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With a null new name and the delay-until-reboot flag, MoveFileEx schedules the file for
        /// deletion at the next restart.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, MoveFileFlags dwFlags);

        private enum MoveFileFlags
        {
            MOVEFILE_REPLACE_EXISTING = 1,
            MOVEFILE_COPY_ALLOWED = 2,
            MOVEFILE_DELAY_UNTIL_REBOOT = 4,
            MOVEFILE_WRITE_THROUGH = 8,
        }

        /// <summary>
        /// Deletes the .ax files in the Filters folder. A file that cannot be deleted is renamed to
        /// a timestamped name and scheduled for removal at reboot. Any failure of that fallback is
        /// ignored.
        /// </summary>
        private void DeleteFilters()
        {
            string[] fileEntries = Directory.GetFiles(Application.StartupPath + "\\Filters", "*.ax");
            string movefilename;
            foreach (string fileName in fileEntries)
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                    // The new name has no folder, so File.Move places it in the current working
                    // directory; the millisecond part keeps names apart within one run.
                    movefilename = "FFsplit-" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-fff");
                    try
                    {
                        File.Move(fileName, movefilename);
                        MoveFileEx(movefilename, null, MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Clears a directory tree, keeping any file whose path contains "Setup.exe" or
        /// "FFsourceLog.txt", so the just-started installer and that log survive.
        /// </summary>
        private void RecursiveDelete(string currentDirectory)
        {
            string[] fileEntries = Directory.GetFiles(currentDirectory);
            string movefilename;
            foreach (string fileName in fileEntries)
            {
                try
                {
                    if (fileName.IndexOf("Setup.exe") != -1 || fileName.IndexOf("FFsourceLog.txt") != -1)
                    {
                        continue;
                    }
                    try
                    {
                        // A file that cannot be deleted is skipped, because this inner catch
                        // handles every exception before the outer one sees it.
                        File.Delete(fileName);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                catch
                {
                    movefilename = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    try
                    {
                        File.Move(fileName, movefilename);
                        MoveFileEx(movefilename, null, MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            string[] directoryEntries = Directory.GetDirectories(currentDirectory);
            foreach (string directoryName in directoryEntries)
            {
                // Children are emptied first. Directory.Delete succeeds only on an empty folder,
                // so a folder that still holds kept or locked files stays, and that error is
                // ignored.
                RecursiveDelete(directoryName);
                try
                {
                    Directory.Delete(directoryName);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
