/*
 * Builds a settings page that shows and edits the MainSettings object held by a shared
 * SettingClass. The constructor creates the controls, then Populate picks the MainSettings to
 * edit, fills the service-profile list and copies each setting into its control. After that, every
 * change handler writes its control's value straight into that same object, so edits reach
 * _settingClass.Main at once and this class has no separate save step. The browse buttons fill the
 * folder and FFmpeg boxes, with the FFmpeg binary checked before it is accepted. The reset button
 * opens a fresh ConfigForm and then closes the form that hosts this page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FFsplit.Classes;

namespace FFsplit.ConfigControls
{
    public class OtherConfig : UserControl
    {
        #region Private Variables

        /// <summary>
        /// The ConfigForm hosting this page, kept so the reset handler can close it after the
        /// replacement form has been shown.
        /// </summary>
        private readonly ConfigForm _parent;
        private readonly SettingClass _settingClass;

        /// <summary>
        /// The same object as _settingClass.Main, set in Populate; every change handler writes
        /// through it, so it must be set before any control value changes.
        /// </summary>
        private MainSettings _mainSettings;

        #endregion

        #region Constructor

        public OtherConfig(SettingClass settingsClass, ConfigForm configform)
        {
            // Must run first: it creates the controls and attaches the change handlers that the
            // lines below and Populate depend on.
            InitializeComponent();

            _parent = configform;

            //Enables or Disables Aero boxes for XP
            AeroCheckBox.Enabled = Aero.Supported;

            // Replaces the designer's "Program Settings" caption set in InitializeComponent.
            label36.Text = "FFsplit Options";

            // Has to be set before Populate, which reads the settings and profile lists from it.
            _settingClass = settingsClass;

            Populate();
        }

        #endregion

        #region Populate method

        /// <summary>
        /// Also callable from elsewhere in the assembly to refresh the page from the current
        /// settings.
        /// </summary>
        internal void Populate()
        {
            // The test is on EncodeProfileList, not on Main: whenever it is null, any existing
            // Main is replaced by new defaults.
            if (_settingClass.EncodeProfileList == null)
            {
                _settingClass.Main = new MainSettings
                                     {
                                         AeroOn = false,
                                         ShowDeleteDialogs = true,
                                         ShowExitDialog = true,
                                         CheckUpdateOnStartup = true,
                                         CheckForBetaUpdate = false
                                     };

                _mainSettings = _settingClass.Main;

                var localFilePath = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                _mainSettings.LocalRecordingFolder = localFilePath.FullName.Replace(localFilePath.Name, "Videos") + @"\";

                _mainSettings.FileFormat = "MP4";
                _mainSettings.RecordByProfile = false;
                _mainSettings.RecordProfileName = "(Primary)";
                _mainSettings.RecordByDate = false;
                _mainSettings.RecordDateFormat = "yyyy-MM-dd";

                _mainSettings.FfmpegLocation = "";

            }
            else
            {
                _mainSettings = _settingClass.Main;
            }

            // "(Primary)" is always the first choice, followed by each service profile name in
            // list order; a null profile list leaves only "(Primary)".
            RecordProfileNameBox.Items.Clear();
            RecordProfileNameBox.Items.Add("(Primary)");
            if (_settingClass.ServiceProfileList != null)
            {
                foreach (var profile in _settingClass.ServiceProfileList)
                {
                    RecordProfileNameBox.Items.Add(profile.ProfileName);
                }
            }

            // Handlers are already attached, so each assignment that changes a value raises its
            // event and writes the value back; for Aero this also sets Aero.Enabled.
            AeroCheckBox.Checked = _mainSettings.AeroOn;
            ShowDeleteDialogsBox.Checked = _mainSettings.ShowDeleteDialogs;
            ShowExitDialogsBox.Checked = _mainSettings.ShowExitDialog;
            MinimizeToTrayCheckBox.Checked = _mainSettings.MinimizeToTray;
            CheckStartupBox.Checked = _mainSettings.CheckUpdateOnStartup;
            CheckBetaUpdates.Checked = _mainSettings.CheckForBetaUpdate;
            LocalRecordingFolderBox.Text = _mainSettings.LocalRecordingFolder;

            RecordByProfileBox.Checked = _mainSettings.RecordByProfile;
            RecordByDateBox.Checked = _mainSettings.RecordByDate;

            // Beta updates can only be toggled while the startup check is on;
            // CheckStartupBox_CheckedChanged keeps this in step later.
            CheckBetaUpdates.Enabled = CheckStartupBox.Checked;

            RecordProfileNameBox.SelectedItem = _mainSettings.RecordProfileName;
            RecordDateFormatBox.SelectedItem = _mainSettings.RecordDateFormat;
            // FileFormatBox is a drop-down list, so only FLV, MKV or MP4 can appear in it.
            FileFormatBox.SelectedItem = _mainSettings.FileFormat;
            ffmpegDefaultLocationBox.Text = _mainSettings.FfmpegLocation;
        }

        #endregion

        #region Program Settings Events

        /// <summary>
        /// Applies Aero at once through Aero.Enabled as well as storing the choice.
        /// </summary>
        private void AeroCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Aero.Enabled = AeroCheckBox.Checked;
            _mainSettings.AeroOn = AeroCheckBox.Checked;
        }

        #region Show Delete/Exit confirmation dialogs

        private void ShowDeleteDialogsBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.ShowDeleteDialogs = ShowDeleteDialogsBox.Checked;
        }

        private void ShowExitDialogsBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.ShowExitDialog = ShowExitDialogsBox.Checked;
        }

        #endregion

        #region MinimizeToTray

        private void MinimizeToTrayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.MinimizeToTray = MinimizeToTrayCheckBox.Checked;
        }

        #endregion

        #region Update

        private void CheckStartupBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.CheckUpdateOnStartup = CheckStartupBox.Checked;
            // Turning the startup check off only disables the beta box; the stored
            // CheckForBetaUpdate value is left as it was.
            CheckBetaUpdates.Enabled = CheckStartupBox.Checked;
        }

        private void BetaOptIn_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.CheckForBetaUpdate = CheckBetaUpdates.Checked;
        }

        private void CheckUpdateButton_Click(object sender, EventArgs e)
        {
            var updateForm = new UpdateForm();

            updateForm.ShowDialog(Global.Main);
        }

        #endregion

        #region Recording

        /// <summary>
        /// LocalRecordingFolderBox is read-only, so this dialog is how the user changes the folder;
        /// only OK updates the box, and its TextChanged handler then stores the path.
        /// </summary>
        private void BrowseRecordingFolderButton_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog();

            var result = fbd.ShowDialog(Global.Main);

            if (result == DialogResult.OK)
            {
                LocalRecordingFolderBox.Text = fbd.SelectedPath;
            }
        }

        private void LocalRecordingFolderBox_TextChanged(object sender, EventArgs e)
        {
            _mainSettings.LocalRecordingFolder = LocalRecordingFolderBox.Text;
        }

        private void RecordByProfileBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.RecordByProfile = RecordByProfileBox.Checked;
        }

        /// <summary>
        /// Each click lists the profiles again and then restores the saved RecordProfileName, so
        /// the earlier choice is kept until the user picks again.
        /// </summary>
        private void RecordProfileNameBox_Click(object sender, EventArgs e)
        {
            // Read before the list is rebuilt, because the box's TextChanged handler writes
            // whatever text it shows back into RecordProfileName.
            var profileName = _mainSettings.RecordProfileName;
            RecordProfileNameBox.Items.Clear();
            RecordProfileNameBox.Items.Add("(Primary)");
            if (_settingClass.ServiceProfileList != null)
            {
                foreach (var profile in _settingClass.ServiceProfileList)
                {
                    RecordProfileNameBox.Items.Add(profile.ProfileName);
                }
            }
            // Restored through Text rather than SelectedItem, so a saved name that no longer
            // matches a listed profile still shows and stays stored.
            RecordProfileNameBox.Text = profileName;
        }

        private void RecordProfileNameBox_TextChanged(object sender, EventArgs e)
        {
            _mainSettings.RecordProfileName = RecordProfileNameBox.Text;
        }

        private void RecordByDateBox_CheckedChanged(object sender, EventArgs e)
        {
            _mainSettings.RecordByDate = RecordByDateBox.Checked;
        }

        private void RecordDateFormatBox_TextChanged(object sender, EventArgs e)
        {
            _mainSettings.RecordDateFormat = RecordDateFormatBox.Text;
        }

        private void FileFormatBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the item text, one of the three entries the designer adds.
            _mainSettings.FileFormat = FileFormatBox.SelectedItem.ToString();
        }

        #endregion

        #endregion

        #region FFMpeg Options

        /// <summary>
        /// A picked file is accepted only if FFmpegForm.CheckFile reports libx264 support;
        /// cancelling the dialog or a failed check leaves the box and the stored path unchanged.
        /// </summary>
        private void BrowseDefaultFFmpegLocationButton_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog
                             {
                                 Filter = @"FFmpeg binary (ffmpeg.exe) |ffmpeg.exe",
                                 InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                 Title = @"Browse ffmpeg.exe..."
                             };
            if (fileDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                var ffmpegCheckForm = new FFmpegForm();
                ffmpegCheckForm.CheckFile(fileDialog.FileName);
                if (ffmpegCheckForm.Libx264)
                {
                    ffmpegDefaultLocationBox.Text = fileDialog.FileName;
                    // Collects one line per missing optional library; if both are present it stays
                    // empty and no warning appears, while the path is kept either way.
                    var errorInfo = "";
                    if (!ffmpegCheckForm.Libmp3Lame)
                    {
                        errorInfo += "- Binary was not built with libmp3lame support, no MP3 support.\n";
                    }
                    if (!ffmpegCheckForm.Librtmp)
                    {
                        errorInfo += "- Binary was not built with latest librtmp, some streaming services may not work properly.\n";
                    }
                    if (errorInfo.Length > 0)
                    {
                        var resBox = new DialogBox("FFsplit Warning!", "\"" + fileDialog.FileName + "\":\n" + errorInfo,
                                                  MessageBoxButtons.OK, false, false, 0);
                        resBox.ShowDialog(Global.Main);
                    }
                }
                else
                {
                    // Without H.264 support the file is rejected outright and only this error is
                    // shown.
                    var errDialog = new DialogBox("FFsplit Error!", "File \"" + fileDialog.FileName + "\" does not support H.264 encoding. Please use FFmpeg binaries built "+
                                                  "with --enable-libx264 option.", MessageBoxButtons.OK, false, false, 0);
                    errDialog.ShowDialog(Global.Main);
                }
            }
        }

        private void ffmpegDefaultLocationBox_TextChanged(object sender, EventArgs e)
        {
            _mainSettings.FfmpegLocation = ffmpegDefaultLocationBox.Text;
        }

        #endregion

        #region Reset Settings Event

        /// <summary>
        /// Anything but Yes in the confirmation returns with nothing changed.
        /// </summary>
        private void ResetSettingsButton_Click(object sender, EventArgs e)
        {
            var resBox = new DialogBox("Warning!", "This will reset all your settings back to default.\n Your presentation will be saved.\n Do you wish to reset the settings?",
                                       MessageBoxButtons.YesNo, false, false, 0);
            resBox.ShowDialog(this);
            if (resBox.DialogResult != DialogResult.Yes)
                return;
            try
            {
                // Opens a new ConfigForm on the Other panel, passing true and the first entry of
                // Settings.Current.PresentationList, modally over Global.Main; the hosting form is
                // closed only after that dialog returns.
                var config = new ConfigForm(ConfigForm.StartPanel.Other, true, Settings.Current.PresentationList[0]);
                config.ShowDialog(Global.Main);
                _parent.Close();
            }
            catch (Exception)
            {
                // Any exception from building or showing the new form is caught and only written
                // to the console, leaving the current form open.
                Console.WriteLine(@"blabla");
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container for designer components; Dispose releases it when not null.
        /// </summary>
        private IContainer components;
        private Panel otherTopPanel;
        private Panel otherBotLeftPanel;
        private CheckBox ShowDeleteDialogsBox;
        private CheckBox AeroCheckBox;
        private Button CheckUpdateButton;
        private CheckBox CheckStartupBox;
        private Panel otherBotRightPanel;
        private ComboBox RecordDateFormatBox;
        private CheckBox RecordByDateBox;
        private ComboBox FileFormatBox;
        private CheckBox RecordByProfileBox;
        private Label label5;
        private Label label2;
        private TextBox LocalRecordingFolderBox;
        private Button BrowseDefaultFFmpegLocationButton;
        private Button BrowseRecordingFolderButton;
        private TextBox ffmpegDefaultLocationBox;
        private Label label17;
        private CheckBox CheckBetaUpdates;
        private LightLabel label36;
        private LightLabel label37;
        private ComboBox RecordProfileNameBox;
        private CheckBox ShowExitDialogsBox;
        private Label label3;
        private Label label1;
        private CheckBox MinimizeToTrayCheckBox;
        private Button ResetSettingsButton;

        /// <summary>
        /// Disposes the designer's component container when called with disposing true, then defers
        /// to UserControl.Dispose.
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
        /// Lays out a left panel of program options and a right panel of recording and FFmpeg
        /// options under a top strip; it also attaches every change handler, which is why the
        /// constructor calls it before Populate.
        /// </summary>
        private void InitializeComponent()
        {
            this.otherTopPanel = new System.Windows.Forms.Panel();
            this.otherBotLeftPanel = new System.Windows.Forms.Panel();
            this.MinimizeToTrayCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ShowExitDialogsBox = new System.Windows.Forms.CheckBox();
            this.CheckBetaUpdates = new System.Windows.Forms.CheckBox();
            this.ShowDeleteDialogsBox = new System.Windows.Forms.CheckBox();
            this.AeroCheckBox = new System.Windows.Forms.CheckBox();
            this.CheckUpdateButton = new System.Windows.Forms.Button();
            this.label36 = new FFsplit.Classes.LightLabel();
            this.CheckStartupBox = new System.Windows.Forms.CheckBox();
            this.otherBotRightPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.RecordProfileNameBox = new System.Windows.Forms.ComboBox();
            this.RecordDateFormatBox = new System.Windows.Forms.ComboBox();
            this.RecordByDateBox = new System.Windows.Forms.CheckBox();
            this.FileFormatBox = new System.Windows.Forms.ComboBox();
            this.label37 = new FFsplit.Classes.LightLabel();
            this.RecordByProfileBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.LocalRecordingFolderBox = new System.Windows.Forms.TextBox();
            this.BrowseDefaultFFmpegLocationButton = new System.Windows.Forms.Button();
            this.BrowseRecordingFolderButton = new System.Windows.Forms.Button();
            this.ffmpegDefaultLocationBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ResetSettingsButton = new System.Windows.Forms.Button();
            this.otherBotLeftPanel.SuspendLayout();
            this.otherBotRightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // otherTopPanel
            // 
            this.otherTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.otherTopPanel.Location = new System.Drawing.Point(0, 0);
            this.otherTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.otherTopPanel.Name = "otherTopPanel";
            this.otherTopPanel.Size = new System.Drawing.Size(588, 29);
            this.otherTopPanel.TabIndex = 2;
            // 
            // otherBotLeftPanel
            // 
            this.otherBotLeftPanel.Controls.Add(this.MinimizeToTrayCheckBox);
            this.otherBotLeftPanel.Controls.Add(this.label3);
            this.otherBotLeftPanel.Controls.Add(this.ShowExitDialogsBox);
            this.otherBotLeftPanel.Controls.Add(this.CheckBetaUpdates);
            this.otherBotLeftPanel.Controls.Add(this.ShowDeleteDialogsBox);
            this.otherBotLeftPanel.Controls.Add(this.AeroCheckBox);
            this.otherBotLeftPanel.Controls.Add(this.CheckUpdateButton);
            this.otherBotLeftPanel.Controls.Add(this.label36);
            this.otherBotLeftPanel.Controls.Add(this.CheckStartupBox);
            this.otherBotLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.otherBotLeftPanel.Location = new System.Drawing.Point(0, 29);
            this.otherBotLeftPanel.Name = "otherBotLeftPanel";
            this.otherBotLeftPanel.Size = new System.Drawing.Size(216, 366);
            this.otherBotLeftPanel.TabIndex = 3;
            // 
            // MinimizeToTrayCheckBox
            // 
            this.MinimizeToTrayCheckBox.AutoSize = true;
            this.MinimizeToTrayCheckBox.Location = new System.Drawing.Point(21, 115);
            this.MinimizeToTrayCheckBox.Name = "MinimizeToTrayCheckBox";
            this.MinimizeToTrayCheckBox.Size = new System.Drawing.Size(166, 17);
            this.MinimizeToTrayCheckBox.TabIndex = 61;
            this.MinimizeToTrayCheckBox.Text = "Minimize FFsplit to system tray";
            this.MinimizeToTrayCheckBox.UseVisualStyleBackColor = true;
            this.MinimizeToTrayCheckBox.CheckedChanged += new System.EventHandler(this.MinimizeToTrayCheckBox_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 237);
            this.label3.MaximumSize = new System.Drawing.Size(210, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(186, 111);
            this.label3.TabIndex = 60;
            this.label3.Text = "*Enabling Aero on Windows Vista/7 will cause performance degradation when using M" +
    "onitor/Region Capturing. It is recommended to Enable Aero and use Window Capturi" +
    "ng or other capture methods instead.";
            // 
            // ShowExitDialogsBox
            // 
            this.ShowExitDialogsBox.AutoSize = true;
            this.ShowExitDialogsBox.Location = new System.Drawing.Point(21, 92);
            this.ShowExitDialogsBox.Name = "ShowExitDialogsBox";
            this.ShowExitDialogsBox.Size = new System.Drawing.Size(164, 17);
            this.ShowExitDialogsBox.TabIndex = 59;
            this.ShowExitDialogsBox.Text = "Show Exit confirmation dialog";
            this.ShowExitDialogsBox.CheckedChanged += new System.EventHandler(this.ShowExitDialogsBox_CheckedChanged);
            // 
            // CheckBetaUpdates
            // 
            this.CheckBetaUpdates.AutoSize = true;
            this.CheckBetaUpdates.Location = new System.Drawing.Point(21, 177);
            this.CheckBetaUpdates.Name = "CheckBetaUpdates";
            this.CheckBetaUpdates.Size = new System.Drawing.Size(133, 17);
            this.CheckBetaUpdates.TabIndex = 58;
            this.CheckBetaUpdates.Text = "Check for test updates";
            this.CheckBetaUpdates.CheckedChanged += new System.EventHandler(this.BetaOptIn_CheckedChanged);
            // 
            // ShowDeleteDialogsBox
            // 
            this.ShowDeleteDialogsBox.AutoSize = true;
            this.ShowDeleteDialogsBox.Location = new System.Drawing.Point(21, 69);
            this.ShowDeleteDialogsBox.Name = "ShowDeleteDialogsBox";
            this.ShowDeleteDialogsBox.Size = new System.Drawing.Size(178, 17);
            this.ShowDeleteDialogsBox.TabIndex = 57;
            this.ShowDeleteDialogsBox.Text = "Show Delete confirmation dialog";
            this.ShowDeleteDialogsBox.CheckedChanged += new System.EventHandler(this.ShowDeleteDialogsBox_CheckedChanged);
            // 
            // AeroCheckBox
            // 
            this.AeroCheckBox.AutoSize = true;
            this.AeroCheckBox.Location = new System.Drawing.Point(21, 38);
            this.AeroCheckBox.Name = "AeroCheckBox";
            this.AeroCheckBox.Size = new System.Drawing.Size(135, 17);
            this.AeroCheckBox.TabIndex = 22;
            this.AeroCheckBox.Text = "Enable Windows Aero*";
            this.AeroCheckBox.CheckedChanged += new System.EventHandler(this.AeroCheckBox_CheckedChanged);
            // 
            // CheckUpdateButton
            // 
            this.CheckUpdateButton.FlatAppearance.BorderSize = 0;
            this.CheckUpdateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.CheckUpdateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.CheckUpdateButton.Location = new System.Drawing.Point(26, 199);
            this.CheckUpdateButton.Name = "CheckUpdateButton";
            this.CheckUpdateButton.Size = new System.Drawing.Size(164, 23);
            this.CheckUpdateButton.TabIndex = 3;
            this.CheckUpdateButton.Text = "Check for updates";
            this.CheckUpdateButton.Click += new System.EventHandler(this.CheckUpdateButton_Click);
            // 
            // label36
            // 
            this.label36.Dock = System.Windows.Forms.DockStyle.Top;
            this.label36.Location = new System.Drawing.Point(0, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(216, 23);
            this.label36.TabIndex = 56;
            this.label36.Text = "Program Settings";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CheckStartupBox
            // 
            this.CheckStartupBox.AutoSize = true;
            this.CheckStartupBox.Location = new System.Drawing.Point(21, 154);
            this.CheckStartupBox.Name = "CheckStartupBox";
            this.CheckStartupBox.Size = new System.Drawing.Size(158, 17);
            this.CheckStartupBox.TabIndex = 2;
            this.CheckStartupBox.Text = "Check for update on startup";
            this.CheckStartupBox.CheckedChanged += new System.EventHandler(this.CheckStartupBox_CheckedChanged);
            // 
            // otherBotRightPanel
            // 
            this.otherBotRightPanel.Controls.Add(this.ResetSettingsButton);
            this.otherBotRightPanel.Controls.Add(this.label1);
            this.otherBotRightPanel.Controls.Add(this.RecordProfileNameBox);
            this.otherBotRightPanel.Controls.Add(this.RecordDateFormatBox);
            this.otherBotRightPanel.Controls.Add(this.RecordByDateBox);
            this.otherBotRightPanel.Controls.Add(this.FileFormatBox);
            this.otherBotRightPanel.Controls.Add(this.label37);
            this.otherBotRightPanel.Controls.Add(this.RecordByProfileBox);
            this.otherBotRightPanel.Controls.Add(this.label5);
            this.otherBotRightPanel.Controls.Add(this.label2);
            this.otherBotRightPanel.Controls.Add(this.LocalRecordingFolderBox);
            this.otherBotRightPanel.Controls.Add(this.BrowseDefaultFFmpegLocationButton);
            this.otherBotRightPanel.Controls.Add(this.BrowseRecordingFolderButton);
            this.otherBotRightPanel.Controls.Add(this.ffmpegDefaultLocationBox);
            this.otherBotRightPanel.Controls.Add(this.label17);
            this.otherBotRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.otherBotRightPanel.Location = new System.Drawing.Point(216, 29);
            this.otherBotRightPanel.Name = "otherBotRightPanel";
            this.otherBotRightPanel.Size = new System.Drawing.Size(372, 366);
            this.otherBotRightPanel.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 13);
            this.label1.TabIndex = 61;
            this.label1.Text = "Organize video files by...";
            // 
            // RecordProfileNameBox
            // 
            this.RecordProfileNameBox.FormattingEnabled = true;
            this.RecordProfileNameBox.Items.AddRange(new object[] {
            "(Primary)"});
            this.RecordProfileNameBox.Location = new System.Drawing.Point(145, 113);
            this.RecordProfileNameBox.Name = "RecordProfileNameBox";
            this.RecordProfileNameBox.Size = new System.Drawing.Size(217, 21);
            this.RecordProfileNameBox.TabIndex = 60;
            this.RecordProfileNameBox.TextChanged += new System.EventHandler(this.RecordProfileNameBox_TextChanged);
            this.RecordProfileNameBox.Click += new System.EventHandler(this.RecordProfileNameBox_Click);
            // 
            // RecordDateFormatBox
            // 
            this.RecordDateFormatBox.FormattingEnabled = true;
            this.RecordDateFormatBox.Items.AddRange(new object[] {
            "yyyy-MM-dd",
            "yyyy-dd-MM",
            "yy-MM-dd",
            "yy-dd-MM"});
            this.RecordDateFormatBox.Location = new System.Drawing.Point(145, 141);
            this.RecordDateFormatBox.Name = "RecordDateFormatBox";
            this.RecordDateFormatBox.Size = new System.Drawing.Size(111, 21);
            this.RecordDateFormatBox.TabIndex = 59;
            this.RecordDateFormatBox.TextChanged += new System.EventHandler(this.RecordDateFormatBox_TextChanged);
            // 
            // RecordByDateBox
            // 
            this.RecordByDateBox.AutoSize = true;
            this.RecordByDateBox.Location = new System.Drawing.Point(36, 143);
            this.RecordByDateBox.Name = "RecordByDateBox";
            this.RecordByDateBox.Size = new System.Drawing.Size(61, 17);
            this.RecordByDateBox.TabIndex = 58;
            this.RecordByDateBox.Text = "...Date:";
            this.RecordByDateBox.CheckedChanged += new System.EventHandler(this.RecordByDateBox_CheckedChanged);
            // 
            // FileFormatBox
            // 
            this.FileFormatBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FileFormatBox.FormattingEnabled = true;
            this.FileFormatBox.Items.AddRange(new object[] {
            "FLV",
            "MKV",
            "MP4"});
            this.FileFormatBox.Location = new System.Drawing.Point(145, 170);
            this.FileFormatBox.Name = "FileFormatBox";
            this.FileFormatBox.Size = new System.Drawing.Size(111, 21);
            this.FileFormatBox.TabIndex = 15;
            this.FileFormatBox.SelectedIndexChanged += new System.EventHandler(this.FileFormatBox_SelectedIndexChanged);
            // 
            // label37
            // 
            this.label37.Dock = System.Windows.Forms.DockStyle.Top;
            this.label37.Location = new System.Drawing.Point(0, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(372, 23);
            this.label37.TabIndex = 56;
            this.label37.Text = "FFmpeg Options";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RecordByProfileBox
            // 
            this.RecordByProfileBox.AutoSize = true;
            this.RecordByProfileBox.Location = new System.Drawing.Point(36, 115);
            this.RecordByProfileBox.Name = "RecordByProfileBox";
            this.RecordByProfileBox.Size = new System.Drawing.Size(103, 17);
            this.RecordByProfileBox.TabIndex = 14;
            this.RecordByProfileBox.Text = "...Service name:";
            this.RecordByProfileBox.CheckedChanged += new System.EventHandler(this.RecordByProfileBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Local Recording Folder:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 204);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(226, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Custom FFmpeg Location (32-bit binaries only):";
            // 
            // LocalRecordingFolderBox
            // 
            this.LocalRecordingFolderBox.Location = new System.Drawing.Point(17, 63);
            this.LocalRecordingFolderBox.Name = "LocalRecordingFolderBox";
            this.LocalRecordingFolderBox.ReadOnly = true;
            this.LocalRecordingFolderBox.Size = new System.Drawing.Size(248, 20);
            this.LocalRecordingFolderBox.TabIndex = 5;
            this.LocalRecordingFolderBox.Text = "C:\\Whatever\\Videos\\";
            this.LocalRecordingFolderBox.TextChanged += new System.EventHandler(this.LocalRecordingFolderBox_TextChanged);
            // 
            // BrowseDefaultFFmpegLocationButton
            // 
            this.BrowseDefaultFFmpegLocationButton.FlatAppearance.BorderSize = 0;
            this.BrowseDefaultFFmpegLocationButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.BrowseDefaultFFmpegLocationButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.BrowseDefaultFFmpegLocationButton.Location = new System.Drawing.Point(271, 221);
            this.BrowseDefaultFFmpegLocationButton.Name = "BrowseDefaultFFmpegLocationButton";
            this.BrowseDefaultFFmpegLocationButton.Size = new System.Drawing.Size(91, 23);
            this.BrowseDefaultFFmpegLocationButton.TabIndex = 12;
            this.BrowseDefaultFFmpegLocationButton.Text = "Browse...";
            this.BrowseDefaultFFmpegLocationButton.Click += new System.EventHandler(this.BrowseDefaultFFmpegLocationButton_Click);
            // 
            // BrowseRecordingFolderButton
            // 
            this.BrowseRecordingFolderButton.FlatAppearance.BorderSize = 0;
            this.BrowseRecordingFolderButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.BrowseRecordingFolderButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.BrowseRecordingFolderButton.Location = new System.Drawing.Point(271, 63);
            this.BrowseRecordingFolderButton.Name = "BrowseRecordingFolderButton";
            this.BrowseRecordingFolderButton.Size = new System.Drawing.Size(91, 23);
            this.BrowseRecordingFolderButton.TabIndex = 6;
            this.BrowseRecordingFolderButton.Text = "Browse...";
            this.BrowseRecordingFolderButton.Click += new System.EventHandler(this.BrowseRecordingFolderButton_Click);
            // 
            // ffmpegDefaultLocationBox
            // 
            this.ffmpegDefaultLocationBox.Location = new System.Drawing.Point(17, 222);
            this.ffmpegDefaultLocationBox.Name = "ffmpegDefaultLocationBox";
            this.ffmpegDefaultLocationBox.Size = new System.Drawing.Size(248, 20);
            this.ffmpegDefaultLocationBox.TabIndex = 11;
            this.ffmpegDefaultLocationBox.Text = "C:\\FFsplit\\FFmpeg.exe";
            this.ffmpegDefaultLocationBox.TextChanged += new System.EventHandler(this.ffmpegDefaultLocationBox_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 173);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(96, 13);
            this.label17.TabIndex = 7;
            this.label17.Text = "Output File Format:";
            // 
            // ResetSettingsButton
            // 
            this.ResetSettingsButton.FlatAppearance.BorderSize = 0;
            this.ResetSettingsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.ResetSettingsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.ResetSettingsButton.Location = new System.Drawing.Point(17, 262);
            this.ResetSettingsButton.Name = "ResetSettingsButton";
            this.ResetSettingsButton.Size = new System.Drawing.Size(345, 23);
            this.ResetSettingsButton.TabIndex = 62;
            this.ResetSettingsButton.Text = "Reset Settings back to Default...";
            this.ResetSettingsButton.Click += new System.EventHandler(this.ResetSettingsButton_Click);
            // 
            // OtherConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.otherBotRightPanel);
            this.Controls.Add(this.otherBotLeftPanel);
            this.Controls.Add(this.otherTopPanel);
            this.Name = "OtherConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.otherBotLeftPanel.ResumeLayout(false);
            this.otherBotLeftPanel.PerformLayout();
            this.otherBotRightPanel.ResumeLayout(false);
            this.otherBotRightPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
