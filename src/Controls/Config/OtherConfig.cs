/*
 * Shows program-wide options and writes each change straight into a MainSettings object. The
 * constructor builds the controls, then calls Populate, which fills the video adapter list and
 * copies the stored values into the controls. After that, every control event handler writes its
 * new value back into _mainSettings as soon as the user changes it. A few handlers also act at
 * once: they switch Aero on or off, open the update or FFmpeg dialogs, or start a settings reset.
 */
using System;
using System.Windows.Forms;
using FFsplit.Core;
using FFsplit.Forms;

namespace FFsplit.Controls.Config {
    public partial class OtherConfig : UserControl {
        #region Declarations

        private readonly ConfigForm _parent;
        private readonly SettingClass _settingClass;

        /// <summary>
        /// Reassigned on every Populate call; every handler writes into whichever object it
        /// currently holds.
        /// </summary>
        private MainSettings _mainSettings;

        #endregion

        public OtherConfig(SettingClass settingsClass, ConfigForm configform) {
            InitializeComponent();

            _parent = configform;

            DisableAeroCheckBox.Enabled = Aero.Supported;

            label36.Text = "FFsplit Options";
            _settingClass = settingsClass;

            Populate();
        }

        internal void Populate() {
            // Must run before any control is assigned, because a value change raises the handler,
            // which writes into _mainSettings.
            _mainSettings = _settingClass.Main;

            // Populate can run more than once, so the list is emptied first to avoid duplicate
            // entries.
            videoAdapterComboBox.Items.Clear();

            foreach (string videoAdapterDescription in FFsource.GetVideoAdapterList()) {
                videoAdapterComboBox.Items.Add(videoAdapterDescription);
            }

            //
            // Stored video adapter from settings
            //
            if (_settingClass.Capture != null && _settingClass.Capture.VideoAdapter.Length > 0 && videoAdapterComboBox.FindString(_settingClass.Capture.VideoAdapter) != -1) {
                // ComboBox.FindString matches case-insensitively on the start of an item, so this
                // branch runs when some item begins with the stored name.
                videoAdapterComboBox.SelectedItem = _settingClass.Capture.VideoAdapter;
            } else {
                // This selection raises SelectedIndexChanged, which writes the first adapter into
                // _settingClass.Capture when that object exists.
                videoAdapterComboBox.SelectedIndex = 0; // default to first one on the list

                if (Settings.Current != null)
                    Settings.Current.Capture.VideoAdapter = "";
            }

            DisableAeroCheckBox.Checked = _mainSettings.DisableAero;
            DisableAeroAutoCheckBox.Checked = _mainSettings.DisableAeroAutomatically;
            DisableAeroCheckBox.Enabled = Aero.Supported;
            // Automatic disabling only makes sense while Aero is supported and has not been turned
            // off by hand; DisableAeroCheckBox_CheckedChanged keeps the same rule.
            DisableAeroAutoCheckBox.Enabled = Aero.Supported && !_mainSettings.DisableAero;
            ShowExitDialogsBox.Checked = _mainSettings.ShowExitDialog;
            MinimizeToTrayCheckBox.Checked = _mainSettings.MinimizeToTray;
            CheckStartupBox.Checked = _mainSettings.CheckUpdateOnStartup;
            CheckBetaUpdates.Checked = _mainSettings.CheckForBetaUpdate;

            // The test-update opt-in can only be changed while update checks on startup are turned
            // on.
            CheckBetaUpdates.Enabled = CheckStartupBox.Checked;

            ffmpegDefaultLocationBox.Text = _mainSettings.FfmpegLocation;

            // One tri-state box shows two flags: both on gives Checked, both off gives Unchecked,
            // and one on and one off gives Indeterminate.
            if (_mainSettings.ShowDeleteLayerDialogs && _mainSettings.ShowDeleteCanvasDialogs) {
                ShowDeleteDialogsBox.CheckState = System.Windows.Forms.CheckState.Checked;
            } else if (!_mainSettings.ShowDeleteLayerDialogs && !_mainSettings.ShowDeleteCanvasDialogs) {
                ShowDeleteDialogsBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            } else {
                ShowDeleteDialogsBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            }

        }

        private void DisableAeroAutoCheckBox_CheckedChanged(object sender, EventArgs e) {
            _mainSettings.DisableAeroAutomatically = DisableAeroAutoCheckBox.Checked;
        }

        private void DisableAeroCheckBox_CheckedChanged(object sender, EventArgs e) {
            // The change to Aero takes effect right away, not only when the setting is saved.
            Aero.Enabled = !DisableAeroCheckBox.Checked;
            _mainSettings.DisableAero = DisableAeroCheckBox.Checked;
            DisableAeroAutoCheckBox.Enabled = Aero.Supported && !DisableAeroCheckBox.Checked;
        }

        private void ShowDeleteDialogsBox_CheckStateChanged(object sender, EventArgs e) {

            // If the stored mix is layer on and canvas off, the Indeterminate state shown by
            // Populate keeps that mix instead of overwriting it.
            if (ShowDeleteDialogsBox.CheckState == System.Windows.Forms.CheckState.Indeterminate && _mainSettings.ShowDeleteLayerDialogs && !_mainSettings.ShowDeleteCanvasDialogs)
                return;

            // Checked sets both flags to true and Unchecked sets both to false. Indeterminate sets
            // layer to false and canvas to true.
            _mainSettings.ShowDeleteLayerDialogs = ShowDeleteDialogsBox.CheckState == System.Windows.Forms.CheckState.Checked;
            _mainSettings.ShowDeleteCanvasDialogs = ShowDeleteDialogsBox.CheckState != System.Windows.Forms.CheckState.Unchecked;
        }

        private void ShowExitDialogsBox_CheckedChanged(object sender, EventArgs e) {
            _mainSettings.ShowExitDialog = ShowExitDialogsBox.Checked;
        }

        private void MinimizeToTrayCheckBox_CheckedChanged(object sender, EventArgs e) {
            _mainSettings.MinimizeToTray = MinimizeToTrayCheckBox.Checked;
        }

        private void CheckStartupBox_CheckedChanged(object sender, EventArgs e) {
            _mainSettings.CheckUpdateOnStartup = CheckStartupBox.Checked;
            CheckBetaUpdates.Enabled = CheckStartupBox.Checked;
        }

        private void BetaOptIn_CheckedChanged(object sender, EventArgs e) {
            _mainSettings.CheckForBetaUpdate = CheckBetaUpdates.Checked;
        }

        private void CheckUpdateButton_Click(object sender, EventArgs e) {
            var uForm = new UpdateForm();
            uForm.ShowDialog(Global.Main);
        }

        private void BrowseDefaultFFmpegLocationButton_Click(object sender, EventArgs e) {
            // The path stored in the text box is used as the dialog's starting folder, or the
            // user's Personal folder when it is empty.
            string initialDirectory = ffmpegDefaultLocationBox.Text;
            if (string.IsNullOrEmpty(initialDirectory))
                initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // The filter lists only files named ffmpeg.exe.
            var browser = new System.Windows.Forms.OpenFileDialog {
                Filter = "FFmpeg binary (ffmpeg.exe) |ffmpeg.exe",
                InitialDirectory = initialDirectory,
                Title = "Browse ffmpeg.exe..."
            };

            if (browser.ShowDialog(Global.Main) == System.Windows.Forms.DialogResult.OK) {
                var ffmpegForm = new FFmpegForm();
                // The flags read below are checked after CheckFile has looked at the chosen
                // binary.
                ffmpegForm.CheckFile(browser.FileName);
                // Only H.264 support is required. Missing MP3 or librtmp support gives a warning,
                // but the path is still kept.
                if (ffmpegForm.Libx264) {
                    // Setting the text raises TextChanged, which stores the path in
                    // FfmpegLocation.
                    ffmpegDefaultLocationBox.Text = browser.FileName;
                    string optionalLibsError = "";
                    if (!ffmpegForm.Libmp3Lame)
                        optionalLibsError += "- Binary was not built with libmp3lame support, no MP3 support.\n";
                    if (!ffmpegForm.Librtmp)
                        optionalLibsError += "- Binary was not built with latest librtmp, some streaming services may not work properly.\n";
                    if (optionalLibsError.Length > 0) {
                        var dlg = new DialogBox("FFsplit Warning!", "\"" + browser.FileName + "\":\n" + optionalLibsError,
                                MessageBoxButtons.OK);
                        dlg.ShowDialog(Global.Main);
                    }
                } else {
                    var dlg = new DialogBox("FFsplit Error!", "File \"" + browser.FileName + "\" does not support H.264 encoding. Please use FFmpeg binaries built with --enable-libx264 option.", MessageBoxButtons.OK);
                    dlg.ShowDialog(Global.Main);
                }
            }
        }

        private void ffmpegDefaultLocationBox_TextChanged(object sender, EventArgs e) {
            _mainSettings.FfmpegLocation = ffmpegDefaultLocationBox.Text;
        }

        private void ResetSettingsButton_Click(object sender, EventArgs e) {
            var dialog = new DialogBox("Warning!", "This will reset all your settings back to default." + "\n" + "Your presentation will be saved." + "\n" + "\n" + "Do you wish to reset the settings?", MessageBoxButtons.YesNo, false);
            dialog.ShowDialog(this);

            if (dialog.DialogResult != System.Windows.Forms.DialogResult.Yes)
                return;

            try {
                // A new ConfigForm opens on the Other panel with the first presentation of
                // Settings.Current. The current configuration window closes after it returns.
                var cForm = new ConfigForm(ConfigForm.StartPanel.Other, true, Settings.Current.PresentationList[0]);

                cForm.ShowDialog(Global.Main);

                _parent.Close();
            } catch (Exception) {
                Console.WriteLine("blabla");
            }
        }

        private void videoAdapterComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // This also runs when Populate changes the selection, so filling the list can write an
            // adapter name into the settings.
            if (_settingClass.Capture != null)
                _settingClass.Capture.VideoAdapter = videoAdapterComboBox.SelectedItem.ToString();
        }
    }
}
