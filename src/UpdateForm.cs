/*
 * Checks a remote version list, shows the installed version and a chosen available version with
 * their change notes, and lets the user download and launch a setup program. The constructor runs
 * CheckForUpdate, which picks a line from the list, sets _available and fills the text box through
 * PrintVersionInfo; its result enables the Update button. Update calls DownloadAndRunUpdate, which
 * downloads into Settings.WorkLocation in the background; ProgressChanged drives the bar, and
 * Completed checks the file size, saves the chosen version's notes as the local version file,
 * starts the setup and ends the process. Every download and notes address is built from
 * _available, so the check must run before a download. With the clean-install box ticked,
 * Completed first empties the application and work folders through RecursiveDelete.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.IO;
using System.Text;
using FFsplit.Classes;
using System.Linq;
using System.Diagnostics;

namespace FFsplit
{
    public class UpdateForm : Form
    {
        /// <summary>
        /// Win32 MoveFileEx; RecursiveDelete calls it with a null target and
        /// MOVEFILE_DELAY_UNTIL_REBOOT, which asks Windows to delete the file at the next restart.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "MoveFileEx")]
        static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, MoveFileFlags dwFlags);

        [Flags]
        enum MoveFileFlags
        {
            MOVEFILE_REPLACE_EXISTING = 0x00000001,
            MOVEFILE_COPY_ALLOWED = 0x00000002,
            MOVEFILE_DELAY_UNTIL_REBOOT = 0x00000004,
            MOVEFILE_WRITE_THROUGH = 0x00000008
        }

        /// <summary>
        /// Starts as the installed version and is replaced by the version CheckForUpdate picks;
        /// download and notes addresses are built from it.
        /// </summary>
        string _available = Global.Version.ToString();
        /// <summary>
        /// Full four-part installed version, matched as a substring against lines of the version
        /// list to find the installed position.
        /// </summary>
        string _installed = Global.Version.ToString();
        /// <summary>
        /// Result of the check made in the constructor; a later check from the Check button does
        /// not change it.
        /// </summary>
        public readonly bool UpdateAvailable;

        public UpdateForm()
        {
            InitializeComponent();

            // Both labels show the running version first, so they still show something when the
            // check fails and only the error text is written.
            LabelInstalled.Text   = Global.Version.ToString();
            LabelAvailable.Text   = Global.Version.ToString();
            Text                  = "FFsplit Update";
            Style.ApplyDpiCorrection(this);
            Style.ApplyColorScheme(this);
            // The network check runs in the constructor, so the form blocks until the requests
            // finish or fail.
            UpdateAvailable       = CheckForUpdate();

            if (UpdateAvailable)
            {
                UpdateButton.Enabled = true;
                // Places the clean-install box 10 pixels right of the available-version label and
                // 1 pixel higher, which fits a label whose width depends on the text the check
                // wrote.
                checkBox1.Location = new Point(LabelAvailable.Location.X + LabelAvailable.Width + 10, LabelAvailable.Location.Y - 1);
                checkBox1.Visible = true;
            }
        }

        /// <summary>
        /// Sealed, so the Text assignment in the constructor cannot reach an override in a
        /// subclass.
        /// </summary>
        public sealed override string Text
        {
            get { return base.Text;  }
            set { base.Text = value; }
        }

        /// <summary>
        /// Starts the download and returns at once; Completed does the rest when the transfer ends.
        /// </summary>
        void DownloadAndRunUpdate()
        {
            // Removing an earlier Setup.exe makes sure the file Completed measures is the one from
            // this download.
            if (File.Exists(Settings.WorkLocation + "Setup.exe"))
            {
                File.Delete(Settings.WorkLocation + "Setup.exe");
            }
            using (var client = new WebClient())
            {
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                client.DownloadFileAsync(new Uri("https://updates.example/downloads/" + _available + "/Setup.exe"), Settings.WorkLocation + "Setup.exe");
            }
            // Disabling Update keeps a second download from starting while this one runs.
            UpdateButton.Enabled = false;
            progressBar1.Visible = true;
        }

        /// <summary>
        /// Returns true when an upgrade, a downgrade or changed notes for the same version are
        /// found. Each list line is expected as a dotted four-part version, a space and a tag. Any
        /// exception along the way, such as a timeout, a line with too few parts or a failed notes
        /// request, lands in the catch and gives false.
        /// </summary>
        bool CheckForUpdate()
        {
            bool result = false;

            // grab versions
            var versionRequest = (HttpWebRequest)WebRequest.Create(new Uri("https://updates.example/downloads/version"));
            // 2500 ms limit for the version list only; the notes requests below use the default
            // timeout.
            versionRequest.Timeout = 2500;

            try
            {
                using (StreamReader versions = new StreamReader(versionRequest.GetResponse().GetResponseStream()))
                {
                    var versionArray = versions.ReadToEnd().Split('\n');

                    foreach (var v in versionArray.Reverse())
                    {
                        var temp     = v.Split(' ');
                        var tempVer  = temp[0].Split('.');

                        // StableTestNoMore support
                        if (tempVer[3] == "0")
                        {
                            if (temp[1] == "test" || temp[1] == "stable")
                            {
                                LabelAvailable.Text = tempVer[0] + "." + tempVer[1] + "." + tempVer[2] + " Release Build";
                                _available          = temp[0];
                                break;
                            }
                        }
                        // Any non-zero revision qualifies unless its tag is exactly "unstable".
                        if (tempVer[3] != "0" && temp[1] != "unstable")
                        {
                            LabelAvailable.Text = tempVer[0] + "." + tempVer[1] + "." + tempVer[2] + " Test Build " + tempVer[3];
                            _available          = temp[0];
                            break;
                        }
                    }

                    // set installed version
                    _installed = Global.Version.ToString();
                    // Only minor version 6 shows the revision as a fourth number; other versions
                    // show it as a test build number or as a release build when it is zero.
                    LabelInstalled.Text = Global.Version.Major + "." + Global.Version.Minor + "." + Global.Version.Build;
                    if (Global.Version.Minor == 6)
                        LabelInstalled.Text += "." + Global.Version.Revision;
                    else if (Global.Version.Revision != 0)
                        LabelInstalled.Text += " Test Build " + Global.Version.Revision;
                    else
                        LabelInstalled.Text += " Release Build ";

                    // FindIndex with Contains gives the first line holding the version text, or -1
                    // when none does; these two positions decide upgrade, downgrade or same
                    // version below.
                    int installedLoc = Array.FindIndex(versionArray, x => x.Contains(_installed));
                    int availableLoc = Array.FindIndex(versionArray, x => x.Contains(_available));

                    // Default kept when no stable line is found; only a found value is cut to
                    // three parts for the message.
                    string lastStable = "0.6.0.9";
                    for (int i = installedLoc; i >= 0; --i)
                    {
                        if (versionArray[i].IndexOf("stable") != -1)
                        {
                            lastStable = versionArray[i].Split(' ')[0];
                        }
                    }
                    int lastStableLoc = Array.FindIndex(versionArray, x => x.Contains(lastStable));
                    if (lastStable != "0.6.0.9")
                    {
                        var ver = lastStable.Split('.');
                        lastStable = ver[0] + "." + ver[1] + "." + ver[2];
                    }

                    // different version
                    if (availableLoc > installedLoc)
                    {
                        // A release-build target with an earlier stable line before the installed
                        // one is described as a revert to that stable version.
                        if (lastStableLoc < installedLoc)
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
                        for (int i = installedLoc + 1; i < availableLoc + 1; ++i)
                        {
                            if (_available.Split('.')[3] == "0")
                            {
                                if (versionArray[i].IndexOf("stable") != -1)
                                {
                                    var ver = versionArray[i].Split(' ');
                                    PrintVersionInfo(ver[0]);
                                }
                            }
                            else
                            {
                                if (versionArray[i].IndexOf("test") != -1)
                                {
                                    var ver = versionArray[i].Split(' ');
                                    PrintVersionInfo(ver[0]);
                                }
                            }
                        }
                        result = true;
                    }
                    else if (availableLoc < installedLoc)
                    {
                        ///
                        /// Handling downgrades (test -> stable)
                        ///

                        richTextBox1.Text = Environment.NewLine + "This update will remove the following changes:" + Environment.NewLine;
                        for (int i = availableLoc; i >= availableLoc; --i)
                        {
                            if (_available.Split('.')[3] == "0")
                            {
                                if (versionArray[i].IndexOf("stable") != -1)
                                {
                                    var ver = versionArray[i].Split(' ');
                                    PrintVersionInfo(ver[0]);
                                }
                            }
                            else
                            {
                                if (versionArray[i].IndexOf("test") != -1)
                                {
                                    var ver = versionArray[i].Split(' ');
                                    PrintVersionInfo(ver[0]);
                                }
                            }
                        }
                        result = true;
                    }
                    else
                    {
                        // create version file needed for comparison if it does not exist (happens when "Check for Updates" is being pressed after a Clean installation without restarting)
                        if (File.Exists(Settings.WorkLocation + "version") == false)
                        {
                            // Saves the notes once, so the comparison below has a local copy to
                            // read.
                            using (var client = new WebClient())
                            {
                                client.DownloadFile(new Uri("https://updates.example/downloads/" + _available + "/version"), Settings.WorkLocation + "version");
                            }
                        }

                        // same version, check version file
                        var request  = (HttpWebRequest)WebRequest.Create(new Uri("https://updates.example/downloads/" + _available + "/version"));

                        using (var response = (HttpWebResponse)request.GetResponse())
                        {
                            using (StreamReader localVersion = new StreamReader(response.GetResponseStream()))
                            {
                                using (StreamReader version = new StreamReader(Settings.WorkLocation + "version"))
                                {
                                    // Same version number but different notes counts as an update,
                                    // so changed notes make the setup available again.
                                    if (version.ReadToEnd() == localVersion.ReadToEnd())
                                    {
                                        richTextBox1.Text = Environment.NewLine + "No new updates found. FFsplit is currently up-to-date.";
                                    }
                                    else
                                    {
                                        PrintVersionInfo(_available);
                                        result = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                richTextBox1.Text = Environment.NewLine + "Failed to check for updates. Please try again later or contact FFsplit support.";
            }

            return result;
        }

        /// <summary>
        /// Downloads the notes for one version and appends them to the text box. An empty line adds
        /// a line break, a leading "-" becomes a bullet, and "\t-" or "\t\t-" become bullets
        /// indented by three or six spaces. Lines of any other form are not shown. For example "\t-
        /// x" is written as three spaces, a bullet and " x".
        /// </summary>
        void PrintVersionInfo(string version)
        {
            var request = (HttpWebRequest)WebRequest.Create(new Uri("https://updates.example/downloads/" + version + "/version"));
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                using (StreamReader localVersion = new StreamReader(response.GetResponseStream()))
                {
                    var updates = localVersion.ReadToEnd().Split('\n');

                    foreach (var update in updates)
                    {
                        StringBuilder s = new StringBuilder(update);

                        // handle empty lines
                        if (update == "")
                        {
                            richTextBox1.AppendText(Environment.NewLine);
                        }
                        // handle unformatted lines (might happen when working in excel)
                        else if (s[0] == '-')
                        {
                            s[0] = '•';
                            richTextBox1.AppendText(Environment.NewLine + s);
                        }
                        // handle formatted lines
                        else if (s[0] == '\t' && s[1] == '-')
                        {
                            s[0] = ' ';
                            s[1] = '•';
                            richTextBox1.AppendText(Environment.NewLine + "  " + s);
                        }
                        else if (s[0] == '\t' && s[1] == '\t' && s[2] == '-')
                        {
                            s[0] = ' ';
                            s[1] = ' ';
                            s[2] = '•';
                            richTextBox1.AppendText(Environment.NewLine + "    " + s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the check again, which rewrites the labels and the text box.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            CheckForUpdate();
        }

        void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100, which is the bar's default range, since no
            // Maximum is set.
            progressBar1.Value = e.ProgressPercentage;
        }
        void Completed(object sender, AsyncCompletedEventArgs e)
        {
            bool error = false;
            // A HEAD request gives the server's size for Setup.exe without downloading it again,
            // and the saved file's length is compared with it.
            var sizeRequest = (HttpWebRequest)WebRequest.Create(new Uri("https://updates.example/downloads/" + _available + "/Setup.exe"));
            sizeRequest.Method = "HEAD";
            using (var sizeResponse = (HttpWebResponse)sizeRequest.GetResponse())
            {
                long fileSize = sizeResponse.ContentLength;
                if (fileSize == 0)
                {
                    richTextBox1.Text = Environment.NewLine + "Failed to locate files. Please try again later or contact FFsplit support.";
                    error = true;
                }
                if (File.Exists(Settings.WorkLocation + "Setup.exe"))
                {
                    FileInfo fi = new FileInfo(Settings.WorkLocation + "Setup.exe");
                    if (fi.Length != fileSize)
                    {
                        richTextBox1.Text = Environment.NewLine + "Failed to download files. Please try again later or contact FFsplit support.";
                        error = true;
                    }
                }
            }
            using (WebClient client = new WebClient())
            {
                // The chosen version's notes become the local version file, and the same-version
                // check compares against them later.
                client.DownloadFile(new Uri("https://updates.example/downloads/" + _available + "/version"), Settings.WorkLocation + "version");
            }
            if (error)
            {
                // On a size error the button becomes Retry and runs DownloadAndRunUpdate again,
                // which deletes the bad file first.
                UpdateButton.Text = "Retry";
                UpdateButton.Enabled = true;
                return;
            }
            Process.Start(Settings.WorkLocation + "Setup.exe");
            if (checkBox1.Checked)
            {
                RecursiveDelete(Application.StartupPath);
                RecursiveDelete(Settings.WorkLocation);
            }
            // Ends the process right after starting the setup, including after a clean-install
            // wipe.
            Environment.Exit(0);
        }

        /// <summary>
        /// Deletes the files in a folder and then its subfolders, depth first, so each subfolder is
        /// already empty when Directory.Delete, which does not recurse, removes it. Files whose
        /// path contains Setup.exe or FFsourceLog.txt are kept, so the setup just started and that
        /// log survive. Each delete error is ignored, so one locked file does not stop the rest.
        /// </summary>
        void RecursiveDelete(string currentDirectory)
        {
            string[] files = Directory.GetFiles(currentDirectory);
            foreach (string file in files)
            {
                try
                {
                    if (file.IndexOf("Setup.exe") == -1 && file.IndexOf("FFsourceLog.txt") == -1)
                    {
                        try { File.Delete(file); }
                        catch (Exception) { }
                    }
                }
                catch
                {
                    // Fallback that renames the file to a timestamp name, a relative path in the
                    // process's current folder, and schedules that name for deletion at reboot.
                    string rndname = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    try
                    {
                        File.Move(file, rndname);
                        MoveFileEx(rndname, null, MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT);
                    }
                    catch (Exception) { }
                }
            }
            string[] dirs = Directory.GetDirectories(currentDirectory);
            foreach (string dir in dirs)
            {
                RecursiveDelete(dir);
                try { Directory.Delete(dir); }
                catch (Exception) { }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DownloadAndRunUpdate();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Standard designer disposal; components is only disposed when it was set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The form has no control box, so Close is the only way to dismiss it,
        /// Update starts disabled, and the clean-install box and progress bar stay hidden until the
        /// check or the download shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.CloseButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.CheckButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.LabelAvailable = new System.Windows.Forms.Label();
            this.LabelInstalled = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(288, 7);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(100, 30);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.UpdateButton);
            this.panel1.Controls.Add(this.CheckButton);
            this.panel1.Controls.Add(this.CloseButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 228);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(394, 44);
            this.panel1.TabIndex = 10;
            // 
            // UpdateButton
            // 
            this.UpdateButton.Enabled = false;
            this.UpdateButton.Location = new System.Drawing.Point(132, 7);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(120, 30);
            this.UpdateButton.TabIndex = 2;
            this.UpdateButton.Text = "Update";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.button3_Click);
            // 
            // CheckButton
            // 
            this.CheckButton.Location = new System.Drawing.Point(6, 7);
            this.CheckButton.Name = "CheckButton";
            this.CheckButton.Size = new System.Drawing.Size(120, 30);
            this.CheckButton.TabIndex = 1;
            this.CheckButton.Text = "Check for updates";
            this.CheckButton.UseVisualStyleBackColor = true;
            this.CheckButton.Click += new System.EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Available:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.progressBar1);
            this.panel2.Controls.Add(this.LabelAvailable);
            this.panel2.Controls.Add(this.LabelInstalled);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.richTextBox1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(394, 229);
            this.panel2.TabIndex = 12;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(305, 9);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(186, 17);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.Text = "Clean Install (Remove all Settings)";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.SystemColors.WindowText;
            this.progressBar1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.progressBar1.Location = new System.Drawing.Point(6, 199);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(382, 30);
            this.progressBar1.TabIndex = 14;
            this.progressBar1.Visible = false;
            // 
            // LabelAvailable
            // 
            this.LabelAvailable.AutoSize = true;
            this.LabelAvailable.Location = new System.Drawing.Point(62, 30);
            this.LabelAvailable.Name = "LabelAvailable";
            this.LabelAvailable.Size = new System.Drawing.Size(31, 13);
            this.LabelAvailable.TabIndex = 14;
            this.LabelAvailable.Text = "0.7.0";
            // 
            // LabelInstalled
            // 
            this.LabelInstalled.AutoSize = true;
            this.LabelInstalled.Location = new System.Drawing.Point(62, 10);
            this.LabelInstalled.Name = "LabelInstalled";
            this.LabelInstalled.Size = new System.Drawing.Size(31, 13);
            this.LabelInstalled.TabIndex = 13;
            this.LabelInstalled.Text = "0.7.0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Installed:";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(6, 48);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(382, 145);
            this.richTextBox1.TabIndex = 12;
            this.richTextBox1.Text = "";
            // 
            // UpdateForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(394, 272);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UpdateForm";
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private Button CloseButton;
        private Panel panel1;
        private Label label2;
        private Panel panel2;
        private RichTextBox richTextBox1;
        private Button CheckButton;
        private Label label1;
        private ProgressBar progressBar1;
        private Label LabelAvailable;
        private Label LabelInstalled;
        private Button UpdateButton;
        /// <summary>
        /// Clean-install choice; Completed reads it before exiting.
        /// </summary>
        private CheckBox checkBox1;
    }
}
